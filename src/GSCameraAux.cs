using UnityEngine;

/// <summary>
/// Steps the main camera through its views of the aircraft: 0 is the cockpit, the others trail
/// the aircraft by cameraExternalDistance.
/// </summary>
public class GSCameraAux : MonoBehaviour {
	
	public delegate void ViewDidChange (int cameraPosition);
	
	public ViewDidChange viewDidChangeEvent;
	public float cameraExternalDistance;
	public int numberOfCameraPositions = 3;
	private int cameraPosition;
	
	public void NextCameraPosition ()
	{
		cameraPosition = (cameraPosition + 1) % numberOfCameraPositions;
		if (viewDidChangeEvent != null)
			viewDidChangeEvent (cameraPosition);
	}
	
	void LateUpdate ()
	{
		Transform cameraTransform = Camera.main.transform;
		cameraTransform.position = cameraPosition == 0 ? transform.position : transform.position - cameraExternalDistance * transform.forward;
		cameraTransform.rotation = transform.rotation;
	}
}
