/*
 * When the scene starts, reads the play mode, mission, player name, device, screen size, app
 * version, gyroscope support and every stored option from PlayerPrefs. It puts them into one GET
 * request to a scores script with newscore fixed at -1 and starts it. A coroutine only waits for
 * the request to finish; nothing here reads the reply. The scene lookups and cpt are set for use
 * outside the code shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class sendinfos : MonoBehaviour {
	
    public GameObject scores;
    public GameObject ce;
    public GameObject bt1;
    public GameObject lh;
    public GameObject lv;
    public GameObject lh2;
    /// <summary>
    /// 0 for single play. Any other value adds "M" to the type tag and sets cpt to 18 instead of 6.
    /// </summary>
    public int multi;
    public GameObject lv2;
    public GameObject cam;
    public GameObject ecran2;
    public float xxx;
	public float yyy;
    public GameObject sphere_canvas;
    public float cpt;
    public int affiche;
    public int newscore;
    public string nomjoueur;
    public int mission;
    public int isinternet;
    public WWW www;
    public string url;
    public int VR;


	// Use this for initialization
	void Start () 
    {

        
		VR = PlayerPrefs.GetInt("VR",0);
		multi = PlayerPrefs.GetInt("multi",0);
        ce = GameObject.Find("/flatCanvas/e");
         lh = GameObject.Find("/flatCanvas/e/ch");
        lv = GameObject.Find("/flatCanvas/e/cv");
        lh2 = GameObject.Find("/flatCanvas/e/ch2");
        lv2 = GameObject.Find("/flatCanvas/e/cv2");
        cam = GameObject.Find("/camera_groupe/VR_Camera/VRCamera");
       
        ecran2 = GameObject.Find("/flatCanvas/e/ecran2");
        sphere_canvas = GameObject.Find("/flatCanvas/sphere_1000");
        affiche = 0;
        
        mission = PlayerPrefs.GetInt("mission", 1);
        nomjoueur = PlayerPrefs.GetString("nomjoueur", string.Empty);
        newscore = PlayerPrefs.GetInt("newscore", 0);
        isinternet = -4;

        Debug.Log("newscore :" + newscore);

        // The player name, device model and OS string are URL-escaped before they go into the
        // query string.
        string nomjoueur2 = WWW.EscapeURL(nomjoueur);
        string deviceModel2 = WWW.EscapeURL(SystemInfo.deviceModel);
        string os2 = WWW.EscapeURL(SystemInfo.operatingSystem);
		string gyro2 = ""+SystemInfo.supportsGyroscope;

        string mul = string.Empty;

        if(multi==0)
        {
            mul = string.Empty;
        }else{
            mul = "M";
        }
        if(multi==0)
        {
            cpt = 6;
        }else{
            cpt = 18;
        }


        string tp2 = string.Empty;

        // Type tag: for example VR with multi 1 gives "VRM", and flat single play gives "3D".
        if(VR==1)
		{
            tp2 = "VR" + mul;
        }else{
            
            tp2 = "3D" + mul;
        }

		int fps4 = PlayerPrefs.GetInt("fps",0);
		string sr4 = string.Empty+Screen.width+"x"+Screen.height;
		string av4 = string.Empty+Application.version;
        Debug.Log("sr: " + sr4);
        Debug.Log("av: " + av4);
        Debug.Log("fps: " + fps4);

		// Joins 21 option values with "|" in a fixed order. The receiver depends on that position,
		// so add new values only at the end. Defaults match optionscript, except that nativew and
		// nativeh default to 0 here.
		string optionst = string.Empty+PlayerPrefs.GetInt("VR", 0)+"|"+PlayerPrefs.GetInt("sensi", 5)+"|"+PlayerPrefs.GetInt("focale", 5)+"|"+PlayerPrefs.GetInt("is1st", 1)+"|"+PlayerPrefs.GetInt("isgamepad", 0)+"|"+PlayerPrefs.GetInt("invertx", 0)+"|"+PlayerPrefs.GetInt("inverty", 0)+"|"+PlayerPrefs.GetInt("uion", 0)+"|"+PlayerPrefs.GetInt("viewtips", 1)+"|"+PlayerPrefs.GetInt("gamepadfl", 0)+"|"+PlayerPrefs.GetInt("fisheye", 0)+"|"+PlayerPrefs.GetInt("sensx", 5)+"|"+PlayerPrefs.GetInt("sensy", 5)+"|"+PlayerPrefs.GetInt("forcecompass", 0)+"|"+PlayerPrefs.GetInt("fisheyex", 5)+"|"+PlayerPrefs.GetInt("fisheyey", 5)+"|"+PlayerPrefs.GetInt("nativew", 0)+"|"+PlayerPrefs.GetInt("nativeh", 0)+"|"+PlayerPrefs.GetInt("maxres", 0)+"|"+PlayerPrefs.GetInt("hudy", 4)+"|"+PlayerPrefs.GetInt("hudz", 1);


        // Random.value makes each request URL different.
        url = "http://www.studio.example/spacexhunter/scores.php?t="+Random.value+"&mission="+mission+"&nomjoueur="+nomjoueur2+"&newscore=-1"+"&tp="+tp2+"&st="+deviceModel2+"&fps="+fps4+"&sr="+sr4+"&av="+av4+"&os="+os2+"&gy="+gyro2+"&op="+optionst;

        Debug.Log("url: " + url);


        // WWW starts the request as soon as it is built. The coroutine keeps it tracked until it
        // completes.
        www = new WWW(url);
        StartCoroutine(WaitForRequest(www));







    }
    /// <summary>
    /// Yielding the WWW object suspends the coroutine until the download is done, then it ends
    /// without reading the response.
    /// </summary>
    private IEnumerator WaitForRequest(WWW www)
    {


        yield return www;

    }
	
}
