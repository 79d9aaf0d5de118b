/*
 * Moves and turns a camera rig from joystick and drag input. GetMove stores a movement vector,
 * either raw or made relative to a camera's flattened facing, and Update applies it to Campos each
 * frame along world X/Z. UpdateRotate turns drag deltas into clamped pitch and yaw on
 * cameraHolder, a follow height on the SmoothFollow, and an eased yaw on Campos. Start registers
 * the static _instance and sets the sensitivity.
 */
using System;
using UnityEngine;

public class MapCon : MonoBehaviour
{
	public static MapCon _instance;
    private Transform m_transform;
    public Transform Campos;  //获取要操作的角色坐标
    public Transform CamRot;  //获取要操作的角色坐标
    public int moveSpeed;  //移动速度  
    public Vector3 m_move = Vector3.zero;  //移动向量 
    public float angleUpClamp = 60f;
    public float angleDownClamp = 60f;
    public float distanceH = 7f;
    public float distanceV = 4f;
    public Transform cameraHolder;
    public bool useInchSensitivity;
    public float rotateSensitivity_X;
    public float rotateSensitivity_Y;
    public SmoothFollow cam;
    private static Vector2 minSensitivity = new Vector2(180f, 90f);
    private static Vector2 maxSensitivity = new Vector2(360f, 180f);
    private static Vector2 minSensitivityInch = new Vector2(10f, 5f);
    private static Vector2 maxSensitivityInch = new Vector2(50f, 25f);
    public void GetMove(Vector2 dir)  //用来获取从appcontroller里传过来的操控杆的方向  
    {
        m_move = Vector3.zero;
        m_move = new Vector3(dir.x, 0, dir.y);
    }

    /// <summary>
    /// Projects the camera's right and forward vectors onto the ground (y = 0) so tilt does not
    /// change speed, then scales them by moveSpeed * 0.5. With moveSpeed 10 and dir (1, 0, 0),
    /// m_move becomes the flattened right vector times 5.
    /// </summary>
    public void GetMove(Vector3 dir, Transform cameraTransform)
    {    //用来获取从appcontroller里传过来的操控杆的方向  
        dir.Normalize();
        float horizontal = dir.x;
        float vertical = dir.z;

        horizontal = horizontal * moveSpeed;
        vertical = vertical * moveSpeed;
        Vector3 right = cameraTransform.right;  //摄像机的右方  
        right.y = 0;
        right.Normalize();

        right = right.normalized * horizontal * 0.5f;
        Vector3 forward = cameraTransform.forward; //摄像机的前方  
        forward.y = 0;
        forward.Normalize();

        forward = forward.normalized * vertical * 0.5f;

        forward += right;
        m_move = forward;

    }
    /// <summary>
    /// Vector2.Lerp clamps factor to 0..1, so the value 60 passed in Start selects the maximum:
    /// (360, 180), or (50, 25) with inch sensitivity.
    /// </summary>
    public void SetSensitivity(float factor)
    {
        Vector2 sensitivity;
        if (useInchSensitivity)
        {
            sensitivity = Vector2.Lerp(minSensitivityInch, maxSensitivityInch, factor);
        }
        else
        {
            sensitivity = Vector2.Lerp(minSensitivity, maxSensitivity, factor);
        }
        rotateSensitivity_X = sensitivity.x;
        rotateSensitivity_Y = sensitivity.y;
    }
    void Start()
    {
        m_transform = transform;
        _instance = this;
        SetSensitivity(60);
    }

    void Update()
    {
        float h = 0f;
        float v = 0f;
        // Applies m_move along world X and Z, scaled by frame time and 0.2; height is left
        // unchanged.
        h += m_move.x * Time.deltaTime*0.2f;
        v += m_move.z * Time.deltaTime * 0.2f;
        Vector3 postion = Campos.position;
        Campos.position = new Vector3(postion.x + h, postion.y, postion.z + v);
    }

    public void UpdateRotate(Vector2 deltaPos)
    {
        // Dividing by screen size makes the rotation independent of resolution.
        Vector2 screenDelta = new Vector2(deltaPos.x / (float)Screen.width, deltaPos.y / (float)Screen.height);
        float x, y;
		x = cameraHolder.eulerAngles.x;
        y = cameraHolder.eulerAngles.y;
        float pitchDelta = -screenDelta.y * this.rotateSensitivity_Y;
        float yawDelta = screenDelta.x * this.rotateSensitivity_X;

        if (GlobalData.reverseYAxis)
        {
            pitchDelta = -pitchDelta;
        }
        // Caps each call's turn at 10 degrees on each axis.
        pitchDelta = Mathf.Clamp(pitchDelta, -10f, 10f);
        yawDelta = Mathf.Clamp(yawDelta, -10f, 10f);
        x += pitchDelta;
        y += yawDelta;
        // eulerAngles returns 0..360, so pitch is wrapped into -180..180 before clamping; 350
        // becomes -10.
        while (x > 180f)
        {
            x -= 360f;
        }
        while (x < -180f)
        {
            x += 360f;
        }
        x = Mathf.Clamp(x, -this.angleUpClamp, this.angleDownClamp);
		cameraHolder.eulerAngles = new Vector3 (x,y,0);

        // Eases distanceH toward itself minus 0.2 × the vertical drag, then keeps it between 0 and
        // half of cam.raduis.
        distanceH = Mathf.Lerp(distanceH, deltaPos.y * -0.2f + distanceH, Time.deltaTime * 5f);
        distanceH = Mathf.Clamp(distanceH, 0f, cam.raduis / 2f);
        cam.SetHeight(distanceH);
        // Eases Campos's yaw toward its current yaw plus five times the horizontal drag.
        Campos.transform.rotation = Quaternion.Euler(0, Mathf.Lerp(Campos.transform.rotation.eulerAngles.y, Campos.transform.rotation.eulerAngles.y + deltaPos.x * 5f, Time.deltaTime * 3f), 0);
    }
}
