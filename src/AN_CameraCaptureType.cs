/// <summary>
/// Lists the two kinds of camera capture a request can ask for.
/// </summary>
public enum AN_CameraCaptureType {
	Thumbnail,
	FullSizePhoto
}
