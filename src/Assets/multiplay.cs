/*
 * Keeps this player in sync with a room of remote players by polling an HTTP game server. Start
 * sends a join request, and each reply handled in WaitForRequest starts the next request, so the
 * poll runs as a chain of coroutines rather than on a timer. Replies spawn shots, create, move or
 * destroy remote ships and their labels, and update messages and score through the static uit and
 * space classes. WaitForRequest3 fetches names, tir and tir2 report shots, and Update restarts a
 * stalled chain. The fields this.www, envoi and erreurs are shared by all of these paths.
 */
using UnityEngine ;
using System.Collections;
using System.Globalization;
public class multiplay : MonoBehaviour {


	/// <summary>
	/// The current poll request; WaitForRequest drops any reply whose request has since been
	/// replaced here.
	/// </summary>
	public WWW www ;
	public WWW www2 ;
	public GameObject arme ;
	public GameObject arme2 ;
	/// <summary>
	/// Indexed by the shot number from the server: 0 means that shot is not spawned here yet,
	/// otherwise it holds the shooter id, so a shot repeated in later replies spawns only once.
	/// </summary>
	public int[] t ;
	public GameObject vaisexplose ;
	/// <summary>
	/// Set to 1 once the end report is sent; after that no further poll is started and Update stays
	/// idle.
	/// </summary>
	public int fini ;
	/// <summary>
	/// Per player id, 1 once that player's death explosion exists, so a repeated fin record spawns
	/// nothing more; reset when the ship is created again.
	/// </summary>
	public int[] meurt ;
	/// <summary>
	/// Per player id, 1 when the current reply mentions the player; a ship left at 0 is treated as
	/// gone.
	/// </summary>
	public int[] vie ;
	public int[] vm ;
	public string url ;
	public int VR ;
	public GameObject hud ;
	/// <summary>
	/// Failures plus watchdog restarts, reset by any successful reply; 100 is written after the
	/// error report so nothing retries again.
	/// </summary>
	public int erreurs ;
	/// <summary>
	/// Time.time when the latest WaitForRequest or WaitForRequest3 began; the 0.3 s gap and the 2 s
	/// watchdog are measured from it.
	/// </summary>
	public float envoi ;
	public int salle ;
	public string tmax;
	/// <summary>
	/// 1 until the join reply has given myid and salle; decides whether a reply or a retry is a
	/// join or a poll.
	/// </summary>
	public int debut ;
	public string myid ;
	public GameObject gg ;
	public GameObject vais ;
	public string nomjoueur2;
	/// <summary>
	/// URL that Update's watchdog replays; the error-retry branch does not update it.
	/// </summary>
	public string lasturl ;

	/// <summary>
	/// Zeroes the tables, then sends the join request with the escaped player name; its reply
	/// starts the poll chain.
	/// </summary>
	void Start () {
		envoi=Time.time;

		lasturl=string.Empty;
		salle=1;
		tmax="0";
		VR=PlayerPrefs.GetInt("VR",0);
		debut=1;
		fini=0;
		erreurs=0;
		t=new int[80000];
		meurt=new int[80];
		vie=new int[21];
		vm=new int[21];
		for (int g=0;g<80000;g++) {
			t[g]=0;
		}
		for (int g=0;g<80;g++) {
			meurt[g]=0;
		}
		for (int g=0;g<21;g++) {
			vie[g]=0;
			vm[g]=0;
		}

		string myname = PlayerPrefs.GetString("nomjoueur",string.Empty);
		nomjoueur2=WWW.EscapeURL(myname);
		string url = "http://www.gameserver.example/spacexhunter/jd.php?t="+Random.value+"&d=1&nom="+nomjoueur2 ;
		lasturl=url;
		this.www = new WWW (url) ;
		StartCoroutine (WaitForRequest (www)) ;
	
	}

	/// <summary>
	/// Reports a shot for this room and id; the reply is awaited but never read. tir2 differs only
	/// in the 2 placed before t.
	/// </summary>
	public void tir(string t) {
		string url = "http://www.gameserver.example/spacexhunter/t.php?t="+Random.value+"&s="+salle+"&id="+myid+"&pos=1|"+t ;
		this.www2 = new WWW (url) ;
		StartCoroutine (WaitForRequest2 (www2)) ;

	} 

	public void tir2(string t) {
		string url = "http://www.gameserver.example/spacexhunter/t.php?t="+Random.value+"&s="+salle+"&id="+myid+"&pos=2|"+t ;
		this.www2 = new WWW (url) ;
		StartCoroutine (WaitForRequest2 (www2)) ;
		
	} 

	IEnumerator WaitForRequest2(WWW www2){
		yield return www2 ;
	}



	/// <summary>
	/// Reads a reply id|name into label h+id, e.g. 4|Zed makes h4 show Zed. An empty name, xx or a
	/// network error sends the same request again at once, repeating while ship vm+j exists, so
	/// removing the ship ends the loop. Setting envoi here also holds off the watchdog.
	/// </summary>
	IEnumerator WaitForRequest3(WWW www3,string j){
		envoi=Time.time ;
		yield return www3 ;
		if (www3.error == null) {
			string data = www3.text ;
			Debug.Log(data);
			string[] words=data.Split("|"[0]) ;
			if(words[1]!=string.Empty && words[1]!="xx") {
				GameObject.Find("/flatCanvas/h"+words[0]).GetComponent<TextMesh>().text=words[1];
			} else {
				gg=GameObject.Find ("vm"+j) ;
				if(gg!=null) {
					string url2 = "http://www.gameserver.example/spacexhunter/n.php?t="+Random.value+"&s="+salle+"&id="+myid+"&j="+j;
					Debug.Log(url2);
					WWW www5 = new WWW (url2) ;
					StartCoroutine (WaitForRequest3 (www5,j)) ;
				} 
			}
		} else {
			gg=GameObject.Find ("vm"+j) ;
			if(gg!=null) {
				string url2 = "http://www.gameserver.example/spacexhunter/n.php?t="+Random.value+"&s="+salle+"&id="+myid+"&j="+j;
				Debug.Log(url2);
				WWW www5 = new WWW (url2) ;
				StartCoroutine (WaitForRequest3 (www5,j)) ;
			} 
		}
		

		
	}

	/// <summary>
	/// Handles one reply and starts the next request. The first reply (debut 1) is id|room, e.g.
	/// 57|3 gives myid 57 and salle 3; later replies are records split by ; or rien when there is
	/// nothing to apply.
	/// </summary>
	IEnumerator WaitForRequest(WWW www){
		envoi=Time.time ;
		yield return www ;
		// une requête relancée entre-temps par Update prend la suite
		if(www!=this.www) { yield break ; }

		if (www.error == null) {
			erreurs=0;
			if(debut==1) {
				string data = www.text ;
				string[] words=data.Split("|"[0]) ;
				myid=words[0];
				salle=int.Parse(words[1]) ;
				debut=0;

			} else {
				string data = www.text ;
				// Only ids 0 to 10 are cleared here and swept for vanished ships below.
				for (int g=0;g<11;g++) {
					vie[g]=0;
				}
				if(data!="rien") {
					string[] words=data.Split(";"[0]) ;
					for(int i=0;i<words.Length;i++) {
						if(words[i]!=null && words[i]!=string.Empty) {
							string[] words2=words[i].Split("|"[0]) ;
							if(words2[1]!=string.Empty) {
								// Shot record a|number|shooter|kind|px|py|pz|qw|qx|qy|qz: kind 1
								// spawns arme with balles, any other kind arme2 with balles2,
								// named ta or tb plus the number.
								if(words2[0]=="a") {
									if(indiceValide(words2[1],t.Length) && t[int.Parse(words2[1])]==0) {
										if(words2[3]=="1") {
											// Quaternion takes x, y, z, w, so fields 8, 9, 10 and
											// 7 are read in that order; the force along local -y
											// launches the shot.
											GameObject a =Instantiate (arme,new Vector3(float.Parse(words2[4],CultureInfo.InvariantCulture),float.Parse(words2[5],CultureInfo.InvariantCulture),float.Parse(words2[6],CultureInfo.InvariantCulture)),new Quaternion(float.Parse(words2[8],CultureInfo.InvariantCulture),float.Parse(words2[9],CultureInfo.InvariantCulture),float.Parse(words2[10],CultureInfo.InvariantCulture),float.Parse(words2[7],CultureInfo.InvariantCulture))) as GameObject;
											a.name="ta"+words2[1];
											a.GetComponent<balles>().tuepar=int.Parse(words2[2]);
											a.GetComponent<Rigidbody>().AddRelativeForce(0f,-45000f,0f) ;
											t[int.Parse(words2[1])]=int.Parse(words2[2]);
										} else {
											GameObject a =Instantiate (arme2,new Vector3(float.Parse(words2[4],CultureInfo.InvariantCulture),float.Parse(words2[5],CultureInfo.InvariantCulture),float.Parse(words2[6],CultureInfo.InvariantCulture)),new Quaternion(float.Parse(words2[8],CultureInfo.InvariantCulture),float.Parse(words2[9],CultureInfo.InvariantCulture),float.Parse(words2[10],CultureInfo.InvariantCulture),float.Parse(words2[7],CultureInfo.InvariantCulture))) as GameObject;
											a.name="tb"+words2[1];
											a.GetComponent<balles2>().tuepar=int.Parse(words2[2]);
											a.GetComponent<Rigidbody>().AddRelativeForce(0f,-45000f,0f) ;
											t[int.Parse(words2[1])]=int.Parse(words2[2]);
										}

									}
									// tmax follows the latest shot record even when its number is
									// out of range or already spawned.
									tmax=words2[1];
									
								} else if(indiceValide(words2[0],Mathf.Min(vie.Length,Mathf.Min(vm.Length,meurt.Length)))) {
									gg=GameObject.Find ("vm"+words2[0]) ;
									// No ship yet: a fin record is ignored, otherwise the ship is
									// created turned 90 degrees about y, with a label that follows
									// it. E.g. 3|10|2|-4|1|0|0|0 puts vm3 at (10,2,-4).
									if(gg==null) {
										if(words2[1]!="fin") {
											vie[int.Parse(words2[0])]=1;
											Object v=Instantiate(vais,new Vector3(float.Parse(words2[1],CultureInfo.InvariantCulture),float.Parse(words2[2],CultureInfo.InvariantCulture),float.Parse(words2[3],CultureInfo.InvariantCulture)),new Quaternion(float.Parse(words2[5],CultureInfo.InvariantCulture),float.Parse(words2[6],CultureInfo.InvariantCulture),float.Parse(words2[7],CultureInfo.InvariantCulture),float.Parse(words2[4],CultureInfo.InvariantCulture))*Quaternion.Euler(0f, 90f, 0f)); 

											v.name="vm"+words2[0] ;
										
											vm[int.Parse(words2[0])]=1;
											meurt[int.Parse(words2[0])]=0;

											GameObject hh=Instantiate(hud,new Vector3(0f,0f,5000f),Quaternion.identity) as GameObject;

											hh.name="h"+words2[0] ;
											hh.transform.parent=GameObject.Find ("/flatCanvas").transform;
											hh.GetComponent<TextMesh>().text="■";
											hh.transform.position=new Vector3(32999f,-439f,5000f);
											hh.GetComponent<ObjectLabel3d>().target=GameObject.Find ("vm"+words2[0]).transform;
											int taillet=0 ;
											int pw=0 ;
											// Every width test sets the same size, so the label
											// ends at 14 in VR mode and 18 otherwise.
											if(VR==1) {
												pw=GameObject.Find ("/camera_groupe/VR_Camera/VRCamera/RCamera").GetComponent<Camera>().pixelWidth;
												pw*=2 ;
												taillet=14;
												if(pw<=1920) { taillet=14 ; } 
												if(pw<=1280) { taillet=14 ; } 
												if(pw<=1024) { taillet=14 ; } 
												if(pw<=960) { taillet=14 ; } 
												hh.GetComponent<TextMesh>().fontSize=taillet ;
											} else {
												pw=GameObject.Find ("/camera_groupe/VR_Camera/VRCamera/CCamera").GetComponent<Camera>().pixelWidth;
												taillet=18;
												if(pw<=1920) { taillet=18 ; } 
												if(pw<=1280) { taillet=18 ; } 
												if(pw<=1024) { taillet=18 ; } 
												if(pw<=960) { taillet=18 ; } 
												hh.GetComponent<TextMesh>().fontSize=taillet ;
											}

											string url3 = "http://www.gameserver.example/spacexhunter/n.php?t="+Random.value+"&s="+salle+"&id="+myid+"&j="+words2[0];
											Debug.Log(url3);
											WWW www3 = new WWW (url3) ;
											StartCoroutine (WaitForRequest3 (www3,words2[0])) ;
										}

									} else {
										// A known ship takes the reported pose directly, with no
										// smoothing.
										if(words2[1]!="fin") {
											vie[int.Parse(words2[0])]=1;
											gg.transform.position=new Vector3(float.Parse(words2[1],CultureInfo.InvariantCulture),float.Parse(words2[2],CultureInfo.InvariantCulture),float.Parse(words2[3],CultureInfo.InvariantCulture));
											gg.transform.rotation=new Quaternion(float.Parse(words2[5],CultureInfo.InvariantCulture),float.Parse(words2[6],CultureInfo.InvariantCulture),float.Parse(words2[7],CultureInfo.InvariantCulture),float.Parse(words2[4],CultureInfo.InvariantCulture))*Quaternion.Euler(0f, 90f, 0f);
										} else {
											vie[int.Parse(words2[0])]=1;
											// The death runs once: no multiexplose+id may exist
											// and meurt must still be 0.
											if(GameObject.Find ("multiexplose"+words2[0]) == null && meurt[int.Parse(words2[0])]==0) {


												// Field 2 is the killer id: our own id adds 50000 to
												// space.score and one hit; a killer with a label is
												// named; otherwise the player crashed.
												if(words2[2]==myid) {
													uit.texteaafficher="YOU KILLED\n"+GameObject.Find ("/flatCanvas/h"+words2[0]).GetComponent<TextMesh>().text;
													uit.taf=1;
													space.score=space.score+50000;
													space.hits=space.hits+1;
													GameObject.Find("/flatCanvas/a/text3").GetComponent<TextMesh>().text=string.Empty+space.hits;
												} else {
													if(GameObject.Find ("/flatCanvas/h"+words2[2]) != null) {
														Debug.Log ("fin pour "+GameObject.Find ("/flatCanvas/h"+words2[0]).GetComponent<TextMesh>().text+" par "+GameObject.Find ("/flatCanvas/h"+words2[2]).GetComponent<TextMesh>().text);
														string tueur=string.Empty ;
														if(words2[2]!=myid) {
															tueur=GameObject.Find ("/flatCanvas/h"+words2[2]).GetComponent<TextMesh>().text ;
														}
														uit.texteaafficher=GameObject.Find ("/flatCanvas/h"+words2[0]).GetComponent<TextMesh>().text+"\nKILLED BY\n"+tueur;
														uit.taf=1;
													} else {
														uit.texteaafficher=GameObject.Find ("/flatCanvas/h"+words2[0]).GetComponent<TextMesh>().text+"\nCRASHED";
														uit.taf=1;
													}
												}

												meurt[int.Parse(words2[0])]=1;
												
												
												// The explosion takes the ship's place, shrunk to
												// 0.4 and shifted by (-50,6,0), and the label is
												// handed to it before the ship is destroyed.
												Object v=Instantiate(vaisexplose,gg.transform.position,gg.transform.rotation*Quaternion.Euler(0f, -90f, 0f)); 
												v.name="multiexplose"+words2[0] ;
												
												GameObject.Find ("multiexplose"+words2[0]).transform.localScale=new Vector3(0.4f, 0.4f, 0.4f) ;
												GameObject.Find ("multiexplose"+words2[0]).transform.position+=new Vector3(-50f,6f,0f) ;
												
												GameObject.Find ("/flatCanvas/h"+words2[0]).GetComponent<ObjectLabel3d>().target=GameObject.Find ("multiexplose"+words2[0]).transform;
												GameObject.Find ("multiexplose"+words2[0]).GetComponent<explose>().multit=GameObject.Find ("/flatCanvas/h"+words2[0]) ;
												
												vm[int.Parse(words2[0])]=0;
												Destroy(gg) ;
											}
										}
									}
								}
							}

						}
							
					}
				}

				// A ship 0 to 10 with vm 1 that this reply did not mention gets the same explosion
				// hand-off with a disappeared message; vm is cleared even if its object is
				// missing.
				for (int i=0;i<11;i++) {
					if(vie[i]==0 && vm[i]==1) {
						gg=GameObject.Find ("vm"+i) ;
						if(gg!=null) {
							Debug.Log("DOIT TUER "+i);
							meurt[i]=1;
							uit.texteaafficher=GameObject.Find ("/flatCanvas/h"+i).GetComponent<TextMesh>().text+"\ndisappeared";
							uit.taf=1;
							
							
							Object v=Instantiate(vaisexplose,gg.transform.position,gg.transform.rotation*Quaternion.Euler(0f, -90f, 0f)); 
							v.name="multiexplose"+i ;
							

							GameObject.Find ("multiexplose"+i).transform.localScale=new Vector3(0.4f, 0.4f, 0.4f) ;
							GameObject.Find ("multiexplose"+i).transform.position+=new Vector3(-50f,6f,0f) ;
							
							GameObject.Find ("/flatCanvas/h"+i).GetComponent<ObjectLabel3d>().target=GameObject.Find ("multiexplose"+i).transform;
							GameObject.Find ("multiexplose"+i).GetComponent<explose>().multit=GameObject.Find ("/flatCanvas/h"+i);
							
							Destroy(gg) ;
						}
						vm[i]=0;
					}
				}
			
				
				
			}

			string url = string.Empty ;
			// When space.finencours is set, the end report with space.tuepar is sent once; with
			// fini then 1, later replies start no request, ending the chain.
			if(space.finencours==1) {
				if(fini==0) {
					Debug.Log ("tue par :"+space.tuepar) ;
					if(space.tuepar!=0) {
						uit.texteaafficher="KILLED BY\n"+GameObject.Find ("/flatCanvas/h"+space.tuepar).GetComponent<TextMesh>().text;
						uit.taf=1;
					}
					fini=1;

					url = "http://www.gameserver.example/spacexhunter/j.php?t="+Random.value+"&t="+tmax+"&s="+salle+"&nom="+nomjoueur2+"&id="+myid+"&pos=fin|"+space.tuepar ;
					lasturl=url;
					this.www = new WWW (url) ;
					// The new request already runs; only its handler waits until 0.3 s after this
					// one began.
					while(Time.time-envoi<0.3f) { yield return null ;}

					StartCoroutine (WaitForRequest (this.www)) ;
				}
			} else {
				// pos carries x|y|z then w|x|y|z in invariant culture, so decimals always use a
				// dot.
				url = "http://www.gameserver.example/spacexhunter/j.php?t="+Random.value+"&t="+tmax+"&s="+salle+"&nom="+nomjoueur2+"&id="+myid+"&pos="+transform.position.x.ToString(CultureInfo.InvariantCulture)+"|"+transform.position.y.ToString(CultureInfo.InvariantCulture)+"|"+transform.position.z.ToString(CultureInfo.InvariantCulture)+"|"+transform.rotation.w.ToString(CultureInfo.InvariantCulture)+"|"+transform.rotation.x.ToString(CultureInfo.InvariantCulture)+"|"+transform.rotation.y.ToString(CultureInfo.InvariantCulture)+"|"+transform.rotation.z.ToString(CultureInfo.InvariantCulture) ;
				lasturl=url;
				this.www = new WWW (url) ;
				while(Time.time-envoi<0.3f) { yield return null ;}
				StartCoroutine (WaitForRequest (this.www)) ;
			}
		} else {
				Debug.Log("WWW Error: "+ www.error);

			erreurs++;


			// on retente 
			if(erreurs<7) {
				// Errors 1 to 6 retry at once, as a join while debut is 1, else as a fresh poll.
				if(debut==1) {
					string myname = PlayerPrefs.GetString("nomjoueur",string.Empty);
					string nomjoueur2=WWW.EscapeURL(myname);
					string url = "http://www.gameserver.example/spacexhunter/jd.php?t="+Random.value+"&d=1&nom="+nomjoueur2 ;
					this.www = new WWW (url) ;
					StartCoroutine (WaitForRequest (this.www)) ;
				} else {
					string url = "http://www.gameserver.example/spacexhunter/j.php?t="+Random.value+"&t="+tmax+"&s="+salle+"&nom="+nomjoueur2+"&id="+myid+"&pos="+transform.position.x.ToString(CultureInfo.InvariantCulture)+"|"+transform.position.y.ToString(CultureInfo.InvariantCulture)+"|"+transform.position.z.ToString(CultureInfo.InvariantCulture)+"|"+transform.rotation.w.ToString(CultureInfo.InvariantCulture)+"|"+transform.rotation.x.ToString(CultureInfo.InvariantCulture)+"|"+transform.rotation.y.ToString(CultureInfo.InvariantCulture)+"|"+transform.rotation.z.ToString(CultureInfo.InvariantCulture) ;
					this.www = new WWW (url) ;
					StartCoroutine (WaitForRequest (this.www)) ;
				}	
			} else if (erreurs<20) {
				Debug.Log ("error from error return"+(Time.time - envoi));
				uit.texteaafficher="NETWORK S ERROR\nPLEASE RESTART GAME";
				uit.taf=1;
				uit.garde=1;
				uit.viewtips=1;
				space.onerr=1;
				// 100 keeps both Update, which needs below 20, and this branch from running again.
				erreurs=100;
				
				string myname = PlayerPrefs.GetString("nomjoueur",string.Empty);

				string st = WWW.EscapeURL(SystemInfo.deviceModel);
				string os = WWW.EscapeURL(SystemInfo.operatingSystem);
				string gy = string.Empty+SystemInfo.supportsGyroscope ;
				string nomjoueur2=WWW.EscapeURL(myname);
				string sr = string.Empty+Screen.width+"x"+Screen.height;
				string av = string.Empty+Application.version ;

				string co = WWW.EscapeURL("erreur nb essais "+(Time.time - envoi));
				
				string url="http://www.gameserver.example/spacexhunter/test.php?t="+Random.value+"&nom="+nomjoueur2+"&co="+co+"&st="+st+"&sr="+sr+"&av="+av+"&os="+os+"&gy="+gy ;
				this.www = new WWW(url) ;
				StartCoroutine(WaitForRequest5(www)) ;
			}

	}
}

	protected IEnumerator WaitForRequest5(WWW www){
		yield return www ;
	}

	/// <summary>
	/// True only for a whole number from 0 to taille-1; "25" with taille 21, or "a", gives false
	/// rather than an exception.
	/// </summary>
	private static bool indiceValide(string s, int taille) {
		int n ;
		return int.TryParse(s, out n) && n>=0 && n<taille ;
	}

	void Update() {
		if(fini==0 && erreurs<20 && (Time.time - envoi) > 2f) {
			this.www = new WWW(lasturl) ;
			erreurs++ ;
			Debug.Log("retente connection") ;
			StartCoroutine(WaitForRequest(www)) ;
		}

	}

}
