/*
 * Moves a CharacterController-driven player from the Horizontal and Vertical axes on each physics
 * step. Input is rotated by the camera's yaw when cameraBasedMovement is on, or by the player's
 * own facing otherwise. Jumping and capped gravity are applied on top of that. After moving, the
 * player turns toward the mouse's point on a horizontal plane through it, or toward the
 * right-stick direction, depending on LoadingScreenController.isUsingController. A jump is
 * requested by setting the public jumping flag and is consumed on the next grounded step.
 */
using UnityEngine;
using InControl;

public class RotatePlayerController : MonoBehaviour
{
    public float RotationSpeed = 10f;

    public float speed = 6f;
    public float gravity = 20f;
    public float jumpSpeed = 10f;
    float diagonalCompensation = .7f;
    Vector3 movement;
    public CharacterController controller;
    public bool jumping = false;
    float vSpeed;
    public bool cameraBasedMovement;
    GameObject mainCamera;
    // Use this for initialization
    void Start()
    {

    }

    void Awake()
    {
        cameraBasedMovement = true;
        controller = GetComponent<CharacterController>();
		if(!controller)
		{
			DebugUtility.Assert(DebugUtility.ObjectError("Player"), gameObject);
		}
       mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		if(!mainCamera)
		{
			DebugUtility.Assert(DebugUtility.ObjectError("MainCamera"), gameObject);
		}
    }

    // Update is called once per frame
    void Update()
    {
		


    }


    void FixedUpdate()
    {
        

        float h = Input.GetAxisRaw("Horizontal");
        float v = Input.GetAxisRaw("Vertical");

        movement.Set(h, 0, v);
        if (!cameraBasedMovement)
        {
            movement = transform.TransformDirection(movement);
        }
        else
        {

            // Rotating by the camera's yaw makes "forward" on the stick mean away from the camera.
            movement = Quaternion.AngleAxis(mainCamera.transform.eulerAngles.y, transform.up) * movement;
        }

        if (Input.GetAxisRaw("Horizontal") != 0 && Input.GetAxisRaw("Vertical") != 0)
        {
            movement *= diagonalCompensation;
        }

        // Normalizing gives full speed in any nonzero direction, while zero input stays zero.
        movement = movement.normalized * speed;

        if (controller.isGrounded)
        {
            if (jumping)
            {
                SoundManager.instance.PlaySFX(SFXType.JUMP, transform.position);
                vSpeed = jumpSpeed;
                jumping = false;
            }
        }

        // Gravity keeps accumulating in vSpeed even when grounded, clamped at -20; for example,
        // with gravity 20 and 0.02 s steps, it drops by 0.4 per step.
        vSpeed -= gravity * Time.deltaTime;
        if(vSpeed < -20)
        {
            vSpeed = -20;
        }
        movement.y = vSpeed;
        // Movement is in units per second, so scaling by deltaTime gives this step's displacement.
        controller.Move(movement * Time.deltaTime);
        if(LoadingScreenController.isUsingController)
        {
            RotateToController();
        }
        else
        {
            RotateToMouse();
        }


    }

    void RotateToMouse()
    {
        Plane playerPlane = new Plane(Vector3.up, transform.position);
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition + GetComponent<XboxController>().GetOffSet());
 
        float hitdist = 0.0f;
        // Raycast fails when the ray is parallel to or points away from the plane, leaving the
        // rotation unchanged.
        if (playerPlane.Raycast(ray, out hitdist))
        {
            Vector3 targetPoint = ray.GetPoint(hitdist);
            Quaternion targetRotation = Quaternion.LookRotation(targetPoint - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * RotationSpeed);
        }
        return;
    }

    void RotateToController()
    {
        var rsX =  Input.GetAxis("Mouse X");
        var rsY = Input.GetAxis("Mouse Y");
        
       
        Vector3 directionVector = new Vector3(rsX, 0, -rsY);

        // A 0.3 dead zone on the stick axes ignores small drift and keeps the last facing.
        if (Mathf.Abs(rsX) > .3f || Mathf.Abs(rsY) > .3f)
        {
            Quaternion targetRotation = Quaternion.LookRotation(directionVector) * Camera.main.transform.rotation;
            // Zeroing the x and z components strips pitch and roll, leaving rotation about the
            // vertical axis.
            targetRotation.x = 0;
            targetRotation.z = 0;
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * RotationSpeed);

        }
    }
}
