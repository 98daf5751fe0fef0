/*
 * Shows a results screen of twelve paired counters, drawn in 1920×1080 design coordinates. On
 * Start it loads each counter from PlayerPrefs by its field name; if a key is missing, it writes 0
 * for that key. OnGUI draws two side panels, then reveals the counter rows one group at a time,
 * starting 2 seconds after Start and adding a group every half second until 4 seconds. Values
 * starting with e appear on the left panel and values starting with w on the right panel.
 */
using UnityEngine;

//分数显示

public class score : MonoBehaviour
{
    private const float Width = 1920f;
    private const float Height = 1080f;

    #region 变量设置
    public GUIStyle myStyle;
    /// <summary>
    /// myStyleb draws a copy of each number shifted up and left by ofns. It is drawn first, so the
    /// myStyle text sits over it and looks outlined.
    /// </summary>
    public GUIStyle myStyleb;

    int lev;

    public int wn;
    public int en;
    public int wac;
    public int eac;
    public int wbs;
    public int ebs;
    public int wsub;
    public int esub;
    public int wcru;
    public int ecru;
    public int eacc;
    public int wacc;
    /// <summary>
    /// The offset for the background copy of each label, in reference units.
    /// </summary>
    public float ofns = 3;

    public GameObject buybut;
    public GameObject backbut;
    public GameObject gobut;
    public GameObject restbut;
    public GameObject bacliftbut;
    public GameObject wad;
    public GameObject addboom;


    public Texture2D wst;
    public Texture2D est;
    public Texture2D lued;

    /// <summary>
    /// The time Start ran. All the reveal delays in OnGUI count from this point.
    /// </summary>
    public float to;

    public AudioSource bys;
    #endregion
    void Start()
    {
        to = Time.time;
        // Every counter follows the same pattern. If the key is missing, PlayerPrefs gets 0 and
        // the field keeps its current value. Otherwise the field is loaded from the key of the
        // same name.
        if (!PlayerPrefs.HasKey("wn"))
        {
            PlayerPrefs.SetInt("wn",0);
        }
        else
        {
            wn = PlayerPrefs.GetInt("wn");
        }

        if (!PlayerPrefs.HasKey("en"))
        {
            PlayerPrefs.SetInt("en", 0);

        }
        else
        {
            en = PlayerPrefs.GetInt("en");
        }

        if (!PlayerPrefs.HasKey("wac"))
        {
            PlayerPrefs.SetInt("wac", 0);

        }
        else
        {
            wac = PlayerPrefs.GetInt("wac");
        }

        if (!PlayerPrefs.HasKey("eac"))
        {
            PlayerPrefs.SetInt("eac", 0);

        }
        else
        {
            eac = PlayerPrefs.GetInt("eac");
        }

        if (!PlayerPrefs.HasKey("wbs"))
        {
            PlayerPrefs.SetInt("wbs", 0);

        }
        else
        {
            wbs = PlayerPrefs.GetInt("wbs");
        }

        if (!PlayerPrefs.HasKey("ebs"))
        {
            PlayerPrefs.SetInt("ebs", 0);

        }
        else
        {
            ebs = PlayerPrefs.GetInt("ebs");
        }

        if (!PlayerPrefs.HasKey("wsub"))
        {
            PlayerPrefs.SetInt("wsub", 0);

        }
        else
        {
            wsub = PlayerPrefs.GetInt("wsub");
        }

        if (!PlayerPrefs.HasKey("esub"))
        {
            PlayerPrefs.SetInt("esub", 0);

        }
        else
        {
            esub = PlayerPrefs.GetInt("esub");
        }

        if (!PlayerPrefs.HasKey("wcru"))
        {
            PlayerPrefs.SetInt("wcru", 0);

        }
        else
        {
            wcru = PlayerPrefs.GetInt("wcru");
        }

        if (!PlayerPrefs.HasKey("ecru"))
        {
            PlayerPrefs.SetInt("ecru", 0);

        }
        else
        {
            ecru = PlayerPrefs.GetInt("ecru");
        }

        if (!PlayerPrefs.HasKey("wacc"))
        {
            PlayerPrefs.SetInt("wacc", 0);

        }
        else
        {
            wacc = PlayerPrefs.GetInt("wacc");
        }

        if (!PlayerPrefs.HasKey("eacc"))
        {
            PlayerPrefs.SetInt("eacc", 0);

        }
        else
        {
            eacc = PlayerPrefs.GetInt("eacc");
        }
    }

    void Update()
    {

    }

    public void OnGUI()
    {
        float rx = Screen.width / Width;
        float ry = Screen.height / Height;
        // The GUI matrix maps the 1920×1080 layout onto the real screen, as in rayfire.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1));
        // The two panels are each 420 wide and sit at the left and right edges (1500 + 420 =
        // 1920). The lued texture marks where the two totals sit.
        GUI.DrawTexture(new Rect(1, 1, 420, Height), est);
        GUI.DrawTexture(new Rect(1500, 1, 420, Height), wst);
        GUI.DrawTexture(new Rect(1260, 182, 256, 128), lued);
        GUI.DrawTexture(new Rect(442, 182, 256, 128), lued);

        // The staged reveal is measured against `to`. The group at 2 s (the totals and sac) is
        // followed by sacc at 2.5 s, sbs at 3 s, ssb at 3.5 s and scr at 4 s. Each check is
        // repeated every GUI pass, so a group stays visible once its time has come.
        if (Time.time > to + 2)
        {
            // Concatenating with string.Empty turns the int into its decimal text.
            GUI.Label(new Rect(561-ofns, 335-ofns,  111, 30), string.Empty + en,myStyleb);
            GUI.Label(new Rect(1361-ofns, 335-ofns,  111, 30), string.Empty + wn,myStyleb);
            GUI.Label(new Rect(561, 335,  111, 30), string.Empty + en,myStyle);
            GUI.Label(new Rect(1361, 335,  111, 30), string.Empty + wn,myStyle);
        }
        if (Time.time > to + 2)
        {
            sac();
        }
        if (Time.time > to + 2.5f)
        {
            sacc();
        }
        if (Time.time > to + 3)
        {
            sbs();
        }
        if (Time.time > to + 3.5f)
        {
            ssb();
        }
        if (Time.time > to + 4f)
        {
            scr();
        }
    }

    /// <summary>
    /// sacc, sbs, ssb and scr use the same shadow-then-text pair. They draw the e value on the left
    /// and the w value on the right, each at its own fixed row.
    /// </summary>
    private void sac()
    {
        GUI.Label(new Rect(223 - ofns, 85-ofns, 111,30), string.Empty + eac,myStyleb);
        GUI.Label(new Rect(223, 85,  111, 30), string.Empty + eac,myStyle);
        GUI.Label(new Rect(1677 - ofns, 85 - ofns, 111, 30), string.Empty + wac, myStyleb);
        GUI.Label(new Rect(1677, 85, 111, 30), string.Empty + wac, myStyle);
    }

    private void sacc()
    {
        GUI.Label(new Rect(88 - ofns, 333 - ofns, 111, 30), string.Empty + eacc,myStyleb);
        GUI.Label(new Rect(88 ,333 ,  111, 30), string.Empty + eacc,myStyle);
        GUI.Label(new Rect(1800 - ofns, 333-ofns, 111, 30), string.Empty + wacc,myStyleb);
        GUI.Label(new Rect(1800, 333,  111, 30), string.Empty + wacc,myStyle);
    }

    private void sbs()
    {
        GUI.Label(new Rect(221 - ofns, 478 - ofns, 111, 30), string.Empty + ebs,myStyleb);
        GUI.Label(new Rect(221, 478,  111, 30), string.Empty + ebs,myStyle);
        GUI.Label(new Rect(1650 - ofns, 478 - ofns, 111, 30), string.Empty + wbs,myStyleb);
        GUI.Label(new Rect(1650, 478,  111, 30), string.Empty + wbs,myStyle);
    }

    private void ssb()
    {
        GUI.Label(new Rect(88 - ofns, 600 - ofns, 111, 30), string.Empty + esub,myStyleb);
        GUI.Label(new Rect(88, 600,  111, 30), string.Empty + esub,myStyle);
        GUI.Label(new Rect(1785 - ofns, 600 - ofns, 111, 30), string.Empty + wsub,myStyleb);
        GUI.Label(new Rect(1785, 600,  111, 30), string.Empty + wsub,myStyle);
    }

    private void scr()
    {
        GUI.Label(new Rect(133 - ofns, 783 - ofns, 111, 30), string.Empty + ecru, myStyleb);
        GUI.Label(new Rect(133, 783,  111, 30), string.Empty + ecru,myStyle);
        GUI.Label(new Rect(1720 - ofns, 783 - ofns, 111, 30), string.Empty + wcru, myStyleb);
        GUI.Label(new Rect(1720, 783,  111, 30), string.Empty + wcru,myStyle);
    }

}
