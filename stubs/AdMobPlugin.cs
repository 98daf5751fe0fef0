// Stand-in for the AdMob plug-in: only the type, which GameUI names and never calls.
using UnityEngine;

public class AdMobPlugin : MonoBehaviour { }
