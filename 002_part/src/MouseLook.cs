using UnityEngine;

// MouseLook rotates the transform based on the mouse delta.
// Minimum and Maximum values can be used to constrain the possible rotation

// To make an FPS style character:
// - Create a capsule.
// - Add the MouseLook script to the capsule.
//   -> Set the mouse look to use LookX. (You want to only turn character but not tilt it)
// - Add FPSInputController script to the capsule
//   -> A CharacterMotor and a CharacterController component will be automatically added.

// - Create a camera. Make the camera a child of the capsule. Reset it's transform.
// - Add a MouseLook script to the camera.
//   -> Set the mouse look to use LookY. (You want the camera to tilt up and down like a head. The character already turns.)
/// MouseLook rotates the transform based on the mouse delta.
/// Minimum and Maximum values can be used to constrain the possible rotation
/// To make an FPS style character:
/// - Create a capsule.
/// - Add the MouseLook script to the capsule.
///   -> Set the mouse look to use LookX. (You want to only turn character but not tilt it)
/// - Add FPSInputController script to the capsule
///   -> A CharacterMotor and a CharacterController component will be automatically added.
/// - Create a camera. Make the camera a child of the capsule. Reset it's transform.
/// - Add a MouseLook script to the camera.
///   -> Set the mouse look to use LookY. (You want the camera to tilt up and down like a head. The character already turns.)
[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour {
	public static bool invertMouse = false;
    public RotationAxes axes = RotationAxes.MouseXAndY;
    public  float offsetY = 0.0f;
    public bool freeze = false;
	public float sensitivityX = 15f;
	public float sensitivityY = 15f;
	
	public float sensitivityStandardX = 15f;
	public float sensitivityStandardY = 15f;
	public float sensitivityAimingX = 15f;
	public float sensitivityAimingY = 15f;
	
	public float sensitivityScopedX = 15f;
	public float sensitivityScopedY = 15f;

    public Vector2 aimSpeed = new Vector2(70, 70);
    public Vector2 maxSpeed = new Vector2(100, 100);

	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -80f;
	public float maximumY = 90f;

	public bool allowTurning = true;
	
	private float rotationX = 0f;	
	private float rotationY = 0f;
	
	private Quaternion originalRotation;
	
	public bool mouseLocked = false;
	
	private GameManager.ControllerTypes playerControllerType; 
	
	void Start ()
	{
		// The controller type is fixed to touch here, so the Mouse branch below never sets
		// mouseLocked and no rotation is written unless something else sets it.
		playerControllerType = GameManager.ControllerTypes.TouchOrUnityRemote;
		
		// The component starts disabled, so Update does nothing until another script enables it.
		this.enabled = false;
		
		if(playerControllerType == GameManager.ControllerTypes.Mouse)
			mouseLocked = true;
		
		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;
		// All later rotations are composed onto this starting local rotation, so it must be
		// captured before any look input is applied.
		originalRotation = transform.localRotation;
		
		sensitivityX = sensitivityStandardX;
		sensitivityY = sensitivityStandardY;
	}

    void Freeze()
    {
        freeze = true;
    }

    void UnFreeze()
    {
        freeze = false;
    }

	void Update ()
	{
		// On an editor server, looking only happens while Fire2 is held, so the mouse stays free
		// for editing; elsewhere turning is always allowed.
		if(GameManager.isEditorServer)
		{
			if(Input.GetButton("Fire2"))
				allowTurning = true;
			else
				allowTurning = false;		
		}
		else
		{
			allowTurning = true;
		}
		
		// rotationX and rotationY accumulate input only while not frozen; they keep their values
		// across freezes.
		if(!freeze && allowTurning)
		{
			if (axes == RotationAxes.MouseXAndY)
			{
				rotationX += Input.GetAxis("Mouse X") * sensitivityX;
				
				if(invertMouse)
					rotationY += Input.GetAxis("Mouse Y") * sensitivityY * -1;
				else
					rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
				
                rotationX = ClampAngle (rotationX, minimumX, maximumX);
				rotationY = ClampAngle (rotationY, minimumY, maximumY);

				// X is yawed about up and Y pitched about left, applied in that order after
				// originalRotation, so pitch happens in the already-yawed frame.
				Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
				Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, Vector3.left);
				if(mouseLocked == true)
				transform.localRotation = originalRotation * xQuaternion * yQuaternion;
			}
			else if (axes == RotationAxes.MouseX)
			{
				rotationX += Input.GetAxis("Mouse X") * sensitivityX;
                rotationX = ClampAngle(rotationX, minimumX, maximumX);
				
				Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
				if(mouseLocked == true)
				transform.localRotation = originalRotation * xQuaternion;
			}
			else
			{
				if(invertMouse)
					rotationY += Input.GetAxis("Mouse Y") * sensitivityY * -1;
				else
					rotationY += Input.GetAxis("Mouse Y") * sensitivityY;

                // offsetY is added after clamping and stored back into rotationY, so it is kept in
                // the running total and can push pitch past maximumY.
                rotationY = ClampAngle(rotationY, minimumY, maximumY) + offsetY;
				
				Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, Vector3.left);
				if(mouseLocked == true)
				transform.localRotation = originalRotation * yQuaternion;
			}
		}
        // offsetY is a one-frame nudge; it is cleared every Update even when frozen, so it only
        // counts if set before this Update runs.
        offsetY = 0f;
	}

    /// <summary>
    /// Wraps only once by 360 before clamping, so -400 becomes -40 but -800 becomes -440 and is
    /// then clamped to min.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }

	/// <summary>
	/// Called by name, likely via SendMessage, since it is private; it swaps in the aiming
	/// sensitivities until stopAiming restores the standard ones.
	/// </summary>
	void aiming()
	{
		sensitivityX = sensitivityAimingX;
		sensitivityY = sensitivityAimingY;
	}
	
	void stopAiming()
	{
		sensitivityX = sensitivityStandardX;
		sensitivityY = sensitivityStandardY;
	}

	public enum RotationAxes
	{
	    MouseXAndY = 0,
	    MouseX = 1,
	    MouseY = 2
	}
}
