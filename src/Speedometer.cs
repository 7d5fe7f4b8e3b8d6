using UnityEngine;

/// <summary>
/// The gauge that CarController feeds with "ChangeSpeed" every frame.
/// </summary>
public class Speedometer : MonoBehaviour
{
	public UILabel SpeedLabel;

	public void ChangeSpeed (float speed)
	{
		SpeedLabel.text=((int)speed).ToString();
	}
}
