using UnityEngine;

/// <summary>
/// Maps input to the tank. Device tilt turns the turret and raises the gun, and a hit on a "gan"
/// object costs one point.
/// </summary>
public class TankInput : MonoBehaviour
{
    public TankController Controller; // 앤진하고 모델 객체
    private TankController _Controller;

    private CamView camv; // 카메라 제어

    public float goback; // 기어 전/후진  슬라이드 이동
    public float lr; // 핸들 좌/우

    public float henyi; // 핸들 변이량

    private float crutime;
	private float hittime;

    public int RoteMode; // 회전모드
    float x = 0.0f; // X 모터 각도 값
    float y = 0.0f; // Y 모터 각도 값
    private Quaternion ModelRotation = Quaternion.identity; // 모델회전값
    public float xSpeed = 5.0f; // X 모터 가로 회전속도
    public float ySpeed = 120.0f; // Y 모터 세로 회전 속도
    public float yMinLimit = -5f; // 세로 하한
    public float yMaxLimit = 20f; // 세로 상한

    public float inix; // A 기울기
    public float iniy; // A 기울기
    private bool control = true; // 제어가능 모드인가? false면 제어불가능
    public float fixY;

    private bool pendao;

    public float texty;
    void Awake()
    {
        goback = 0.0f;
        _Controller = Controller;
    }
    // Use this for initialization
    void Start()
    {
        Vector3 angles = transform.eulerAngles; // 현재 카메라 각도 받아오기.
        x = angles.y;
        y = angles.x;

        // The tilt at start is the rest pose. Later pitch is measured against iniy, so the angle
        // the player holds the phone at counts as level.
        inix = Input.acceleration.x;
        iniy = Input.acceleration.y;


    }
    void OnDestroy()
    {
        print(Application.loadedLevelName + "script was removed");
    }
    // Update is called once per frame
    void Update()
    {
        _Controller.WheelBreak = Input.GetKey(KeyCode.B) ? 1f : 0f; // 기어가 브레이크를 누르고 있는지 확인
        _Controller.Vertical = goback; // 수직
        _Controller.Horizontal = lr; // 수평

        if (Input.GetMouseButton(0))
        { // 누르고
        }

        if (Input.GetMouseButtonUp(0))
        {
            crutime = Time.time;
        }

        if (Time.time - crutime > 1f)
        {
        }



        switch (RoteMode) // 회전모드
        {
            case 0: // 위/아래/좌/우 넘기기
                // Dead zone: tilt within ±0.2 leaves the turret still, and tilt beyond ±0.8 is
                // ignored too. Example: x of 0.5 with xSpeed 5 turns 2.5 degrees per frame.
                if (Input.acceleration.x > 0.2f || Input.acceleration.x < -0.2f)
                {
                    if (Input.acceleration.x > -0.8f && Input.acceleration.x < 0.8f)
                        GameObject.Find("TurretPivot").transform.Rotate(Vector3.up * Input.acceleration.x * xSpeed, Space.Self);
                }

                break;
            case 1: // 좌우 원을 그리며
                print("1");
                break;
            case 2: // 좌우 원을 그리며
                print("2");
                break;

        }


    }
    public void OnGUI()
    {
    }

    // Update is called once per frame
    void LateUpdate()
    {

        // Only a pitch change beyond 0.15 from rest moves the gun. Example: a difference of 0.3 ×
        // 120 × 0.02 gives 0.72 degrees per frame.
        if (Input.acceleration.y - iniy > 0.15f || Input.acceleration.y - iniy < -0.15f)
        {
            y += (Input.acceleration.y - iniy) * ySpeed * 0.02f;
            fixY = y;
        }
        // With the default limits the gun stays between -5 and 20 degrees.
        y = ClampAngle(y, yMinLimit, yMaxLimit); // 제한각도 안넘게 하기
        Quaternion rotation = Quaternion.Euler(y, 0f, 0f); // 각각 모터 X/Y값으로 Quaternion만들기.
        GameObject.Find("GunPivot").transform.localRotation = rotation; // 이걸 트랜스폼에 대입


    }
    /// <summary>
    /// Shifts a value past ±360 back by one turn, then clamps it to [min, max].
    /// </summary>
    static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360f)
            angle += 360f;
        if (angle > 360f)
            angle -= 360f;
        return Mathf.Clamp(angle, min, max);
    }

    /// <summary>
    /// pendao latches after the first scoring hit, so this component costs at most one point.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name != "Plane")
            if (pendao == false)
                if (collision.gameObject.isStatic == false)
                    if (collision.transform.tag == "gan")
                    {
                        print("hit");
                        levelscore myComponent = (levelscore)FindObjectOfType(typeof(levelscore));
                        myComponent.mp();
                        pendao = true;
                        print(collision.transform.name);
                    }

    }

}
