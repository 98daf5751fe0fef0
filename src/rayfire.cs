/*
 * Runs a single-shot gun with a timed reload, a three-step zoom, a three-way camera switch and an
 * aiming overlay drawn in 1920×1080 design coordinates. On Start the component attaches itself to
 * the CamGun object and resets the TurretPivot and GunPivot rotations. A call to fire spawns a
 * bullet and then blocks firing until Update sees that ReloadTime has passed. SCF and SCV act only
 * while showaim is true. They cycle the field of view and the camera depth of the three scene
 * cameras Camblack, CamGreem and CamNomal, which GameObject.Find must be able to locate. OnGUI
 * draws the crosshair textures, a raycast range readout and the current mode labels.
 */
using UnityEngine;

public class rayfire : MonoBehaviour
{
    /// <summary>
    /// The GUI is laid out for this reference resolution; OnGUI scales it to the real screen.
    /// </summary>
    private const float Width = 1920f;
    private const float Height = 1080f;

    #region public GameObject
    public GameObject Bullet;
    public Transform FirePoint;
    public int BulletCnt = 30;
    public bool openfire;
    public GameObject fireEffectPrefab;
    /// <summary>
    /// Shots left. Start sets it to BulletCnt, and fire lowers it by one per shot; nothing shown
    /// refills it.
    /// </summary>
    public int CurrBullet;
    public float BulletSpeed;
    public Texture2D aimtex;
    public Texture2D aimtey;
    public Texture2D aimtew;
    public Texture2D compasspic;
    public float compass;
    /// <summary>
    /// showy and showw choose which extra overlay OnGUI draws over aimtex. SCV sets them, and OnGUI
    /// defaults to showy if both are false.
    /// </summary>
    bool showy;
    bool showw;
    public bool showaim;
    public GameObject nv;
    public GameObject hv;
    float dis;

    public GUISkin skin;
    public GUIStyle myStyle;
    /// <summary>
    /// SCFMode is the zoom step, 0 to 2, and visionMode is the camera step, 0 to 2. SCF and SCV
    /// advance them.
    /// </summary>
    public int SCFMode;
    public int visionMode;

    //装弹部分
    public bool Reloading;
    public float ReloadTime = 5;
    /// <summary>
    /// The Time.time at which the last shot started its reload.
    /// </summary>
    private float reloadTimeTemp;
    /// <summary>
    /// The fraction of the reload still left, running from 1 down to 0.
    /// </summary>
    public float ReloadingProcess;
    public AudioClip SoundReloaded;
    public AudioClip SoundReloading;
    #endregion
    public	AudioClip[]	fireAudio;
    public AudioSource zoombutton;
    void	 Start(){
        Vector3 updir = Vector3.zero;
        // Both pivots start pointing straight ahead, with zero local rotation.
        GameObject.Find("TurretPivot").transform.localRotation = Quaternion.Euler(updir);
        GameObject.Find("GunPivot").transform.localRotation = Quaternion.Euler(updir);
        //子弹数量初始化
        CurrBullet = BulletCnt;
        print(SCFMode);
        // The gun sits exactly at the origin of CamGun, so its forward direction follows that
        // camera for the raycast and for the bullets.
        transform.parent = GameObject.Find("CamGun").transform;
        transform.localPosition = new Vector3(0f,0f,0f);
        // The first shot is available right away, without waiting for a reload.
        openfire=true;
        nv.SetActive(false);
        hv.SetActive(false);



    }
    void	 Update(){
        if(showaim&&openfire){

        }
        //重新装弹条
        if(Reloading)
        {
            // Remaining = (start + ReloadTime − now) / ReloadTime. For example, with ReloadTime 5
            // and a shot at t=10, at t=12 this gives (15−12)/5 = 0.6.
            ReloadingProcess = 1f / ReloadTime * (reloadTimeTemp + ReloadTime - Time.time);
            // Once ReloadTime seconds have passed, firing is enabled again. The "reloaded" sound
            // plays only if there is an AudioSource and a clip.
            if (Time.time >= reloadTimeTemp + ReloadTime)
            {
                openfire = true;
                Reloading = false;
                if (audio && SoundReloaded)
                {
                    audio.PlayOneShot(SoundReloaded);
                }
            }
        }
    }

    //开火部分代码
    public void fire(){

        // Both conditions must hold. openfire stays false for the whole reload, so at most one
        // shot goes out per ReloadTime.
        if(openfire&&CurrBullet>0){

		if(fireAudio.Length>0){
		// A random clip from fireAudio plays at the Main Camera's position, so it is heard at full
		// level. The clip index Random.Range(0, Length) excludes Length.
		AudioSource.PlayClipAtPoint(fireAudio[ Random.Range(0, fireAudio.Length)],GameObject.Find("Main Camera").transform.position);}
            Handheld.Vibrate();
            //实例化子弹
            print("f");
            // The bullet and the muzzle effect take FirePoint's position and rotation at the
            // moment of the shot.
            Instantiate(Bullet, FirePoint.transform.position, FirePoint.transform.rotation);
            //实例化开火效果
            Instantiate(fireEffectPrefab, FirePoint.transform.position, FirePoint.transform.rotation);
            //子弹数减1
            CurrBullet--;
            //关闭开火
            openfire=false;
            //启动装弹
            Reloading = true;
            //记录装弹的时刻，供装弹条计时使用
            reloadTimeTemp = Time.time;
            // The reload sound starts right away, on the same frame as the shot.
            if (audio && SoundReloading)
            {
                audio.PlayOneShot(SoundReloading);
            }
        }

    }
    //按键开镜头
    public void SCF(){
        // The button sound plays even when showaim is false and nothing else happens.
        zoombutton.Play();
        if(showaim){
            // The zoom cycles 0→1→2→0. Each step sets all three cameras to the same field of view
            // (100, 33 or 1 degrees). It also lowers the TankInput turn speeds so aiming stays
            // controllable when zoomed in.
            SCFMode+=1;
            if(SCFMode>2){
                SCFMode=0;
            }
            print(SCFMode);
            switch(SCFMode){
                case 0:
                GameObject.Find("Camblack").GetComponent<Camera>().fieldOfView = 100;
                GameObject.Find("CamGreem").GetComponent<Camera>().fieldOfView = 100;
                GameObject.Find("CamNomal").GetComponent<Camera>().fieldOfView = 100;
                // This looks up the first TankInput in the scene each time. If there is none, the
                // speed assignment fails.
                TankInput mainInput = (TankInput) FindObjectOfType(typeof(TankInput));
                mainInput.xSpeed = 10;
                mainInput.ySpeed = 120;
                break;
                case 1:
                GameObject.Find("Camblack").GetComponent<Camera>().fieldOfView = 33;
                GameObject.Find("CamGreem").GetComponent<Camera>().fieldOfView = 33;                
                GameObject.Find("CamNomal").GetComponent<Camera>().fieldOfView = 33;
                TankInput mainInput1 = (TankInput) FindObjectOfType(typeof(TankInput));
                mainInput1.xSpeed = 3;
                mainInput1.ySpeed = 30;
                break;
                case 2:
                GameObject.Find("Camblack").GetComponent<Camera>().fieldOfView = 1f;
                GameObject.Find("CamGreem").GetComponent<Camera>().fieldOfView = 1f;
                GameObject.Find("CamNomal").GetComponent<Camera>().fieldOfView = 1f;
                TankInput mainInput2 = (TankInput) FindObjectOfType(typeof(TankInput));
                mainInput2.xSpeed = 1;
                mainInput2.ySpeed = 2;
                break;
            }
        }

    }
    //按键切换夜视
    public void SCV(){
        zoombutton.Play();
        if(showaim){
            // The camera mode cycles 0→1→2→0. Giving one camera depth 1 and the others 0 puts that
            // camera's image on top: CamNomal in mode 0, Camblack in mode 1 and CamGreem in mode
            // 2.
            visionMode+=1;
            if(visionMode>2){
                visionMode=0;

            }
            print(visionMode);
            switch(visionMode){
                case 0:
                GameObject.Find("Camblack").GetComponent<Camera>().depth = 0;
                GameObject.Find("CamGreem").GetComponent<Camera>().depth = 0;
                GameObject.Find("CamNomal").GetComponent<Camera>().depth = 1;
                // Mode 0 uses the showy overlay; modes 1 and 2 use the showw overlay.
                showy=true;
                showw=false;
                break;
                case 1:
                GameObject.Find("Camblack").GetComponent<Camera>().depth = 1;
                GameObject.Find("CamGreem").GetComponent<Camera>().depth = 0;
                GameObject.Find("CamNomal").GetComponent<Camera>().depth = 0;
                showw=true;
                showy=false;
                break;
                case 2:
                GameObject.Find("Camblack").GetComponent<Camera>().depth = 0;
                GameObject.Find("CamGreem").GetComponent<Camera>().depth = 1;
                GameObject.Find("CamNomal").GetComponent<Camera>().depth = 0;
                showw=true;
                showy=false;
                break;
            }
        }

    }

    //瞄具控制
    void	 OnGUI(){
        // The skin is applied only when one is assigned, so otherwise the default GUI skin stays.
        if(skin){
            GUI.skin = skin;
        }
        if(showaim){
            if(!showw&&!showy){
                showy=true;
            }

            float rx = Screen.width / Width;
            float ry = Screen.height / Height;
            // Scaling the GUI matrix by screen/reference lets the fixed coordinates below work on
            // any screen. On a 1280×720 screen, rx = ry ≈ 0.667, so x=1290 lands at about 860
            // pixels.
            GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (rx, ry, 1));
            //测距
            RaycastHit hit;
            // The ray starts from the gun's own position along its forward axis, with no length
            // limit. The hit distance is rounded down to whole units for the "M" readout.
            if (Physics.Raycast(transform.position, transform.forward,out hit))
            {
                dis = hit.distance;
                GUI.Label(new Rect(1290, 540, 256,1256), Mathf.Floor(dis).ToString()+"  M" ,myStyle);

            }else{
                GUI.Label(new Rect(1290, 500, 1256,1256), "NOTARGET" ,myStyle);
            }

            // aimtex is always drawn and covers the whole reference area. The overlay chosen by
            // SCV is drawn on top of it.
            GUI.DrawTexture(new Rect(0, 0, Width, Height),aimtex);
            if(showw){
                GUI.DrawTexture(new Rect(0, 0, Width, Height),aimtew);
            }
            if(showy){
                GUI.DrawTexture(new Rect(0, 0, Width, Height),aimtey);
            }
            // These labels show the active zoom step on the left edge and the camera mode on the
            // right edge.
            if(SCFMode==0){
                GUI.Label(new Rect(10, 490, 1256, 1256),"1x",myStyle);
            }
            if(SCFMode==1){
                GUI.Label(new Rect(10, 490, 1256, 1256),"6x",myStyle);
            }
            if(SCFMode==2){
                GUI.Label(new Rect(10, 490, 1256, 1256),"24",myStyle);
            }
            if(visionMode==0){
                GUI.Label(new Rect(1820, 490, 1256, 1256),"SV",myStyle);
            }
            if(visionMode==1){
                GUI.Label(new Rect(1820, 490, 1256, 1256),"HV",myStyle);
            }
            if(visionMode==2){
                GUI.Label(new Rect(1820, 490, 1256, 1256),"NV",myStyle);
            }



        }
    }
}
