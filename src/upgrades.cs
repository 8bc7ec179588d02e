/*
 * Drives a garage screen where the player picks a car, buys it, buys speed, power and brake
 * upgrades, earns money by watching an ad, and opens share or rating pages. All progress lives in
 * PlayerPrefs. Every frame, Update re-reads the money, the selected car index, that car's three
 * upgrade levels, its bought flag and the ad counters, then works out bar widths, the shown stats
 * and the upgrade prices. OnGUI draws the immediate-mode interface from those values and writes
 * each purchase or selection straight back to PlayerPrefs, so the next Update picks it up. Start
 * asks for an interstitial ad to load and starts a coroutine that probes the connection; its
 * result decides whether the ad button appears.
 */
using UnityEngine;
using System.Collections;
using System;

public class upgrades : MonoBehaviour {
	
	/// <summary>
	/// The clock, read again every frame, that the hourly ad check compares against.
	/// </summary>
	DateTime time = DateTime.Now;
	int money;
	int indexCar;
	int rating;

	public GameObject[] car;//индекс машины
	//индикаторы
	public AudioSource click;
	
	int advertising;//просмотр рекламы
	int adverTime;//время просмотренной рекламы
	/// <summary>
	/// Set to 1 once the hour of the first watched ad is stored in adverTime, and back to 0 when
	/// the clock hour changes.
	/// </summary>
	int adverB;
	/// <summary>
	/// Seconds left after an ad is shown before the reward is paid; it is reset to 4 after each
	/// payout.
	/// </summary>
	float tim = 4;
	/// <summary>
	/// True from the moment an ad is shown until its reward is paid.
	/// </summary>
	bool rek;
	
	/// <summary>
	/// Widths in pixels of the three filled stat bars, recomputed each Update from the upgrade
	/// levels.
	/// </summary>
	float HealthBarSpeed;
	float HealthBarPower;
	float HealthBarBreak;
	
	//макс.интсанции машины
	float maxSpeed;
	float maxTorque;
	float maxBreak;
	
	/// <summary>
	/// Stat values shown in the description labels; they are fixed per car index and do not change
	/// with upgrade level.
	/// </summary>
	float DesMaxSpeed;
	float DesMaxTorque;
	float DesMaxBreak;
	
	/// <summary>
	/// Cost of the next level of each upgrade: 100, 250 and 500 for levels 0, 1 and 2.
	/// </summary>
	int PriceMaxSpeed;
	int PriceMaxTorque;
	int PriceMaxBreak;
	
	//buy car
	public static int BuyCar;
	/// <summary>
	/// Price per car index; it needs an entry for every index that car selection can reach, because
	/// OnGUI indexes it with indexCar.
	/// </summary>
	public int[] priceCar;
	
	//upgrades
	bool maxSpeedB;
	bool maxTorqueB;
	bool maxBreakB;
	
	/// <summary>
	/// Open flags for the car purchase dialog and the free-money panel, plus the result of the
	/// connection probe.
	/// </summary>
	bool BuyCarB;
	bool freeBuyB;
	bool intrnetAn;
	
	public GUIStyle boxMoney;
	public GUIStyle freeBuy;
	public GUIStyle text;
	public GUIStyle ramka;
	public GUIStyle buttonUP;
	public GUIStyle indicator;
	public GUIStyle fonIndikator;
	
	public GUIStyle selectCarR;
	public GUIStyle selectCarL;
	
	public GUIStyle purchase;
	public GUIStyle button;	
	public GUIStyle reklama;
	public GUIStyle locked;

	public GUIStyle assess;
	
	public GUIStyle facebook;
	public GUIStyle vk;
	public GUIStyle twitter;
	
	/// <summary>
	/// Texts and store page used by the share and rating buttons.
	/// </summary>
	string ApplicationLink = "https://play.google.com/store/apps/details?id=com.BrameVio.RaceWithGate";
	string Title = "4х4 Off Road : Race With Gate";
	string Description = "The game Off Road : Race With Gate is a simulator of the rally off-road racing.";
	string AppId = "YOUR_FACEBOOK_APP_ID";
	string ShareUrl = "http://www.facebook.com/dialog/feed";
	
	void Start(){
		// Preloads an interstitial ad so it is ready when the player asks for free money.
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		StartCoroutine(wwwGETUrl());
		
		// Rating is 0 until the rate button has been pressed once.
		rating = PlayerPrefs.GetInt("rating");
		
		// Font sizes scale with screen width; for example, 1200 px wide gives 24 px for width/50
		// and 40 px for width/30.
		boxMoney.fontSize = Screen.width/50;
		freeBuy.fontSize = Screen.width/60;
		text.fontSize = Screen.width/50;
		buttonUP.fontSize = Screen.width/50;
		
		button.fontSize = Screen.width/50;
		purchase.fontSize = Screen.width/50;
		
		locked.fontSize = Screen.width/30;
		
		//buy car
		if(indexCar == 0){
			BuyCar = 1;
			PlayerPrefs.SetInt("BuyCar_" + indexCar, BuyCar);
		}
	}
	
	/// <summary>
	/// Requests a fixed web page and sets intrnetAn to whether it loaded without an error; until
	/// the request finishes, intrnetAn stays false and the ad button stays hidden.
	/// </summary>
	IEnumerator wwwGETUrl()
	{
		WWW www = new WWW("https://www.google.com");
		yield return www;
		
		if (!string.IsNullOrEmpty (www.error)) {
			intrnetAn = false;
		} else {
			intrnetAn = true;
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		
		// Everything below is reloaded from PlayerPrefs every frame, so values OnGUI saved on the
		// previous frame take effect here; missing keys read as 0.
		money = PlayerPrefs.GetInt("money");
		indexCar = PlayerPrefs.GetInt("indexCar");
		
		maxSpeed = PlayerPrefs.GetFloat("maxSpeed_" + indexCar);
		maxTorque = PlayerPrefs.GetFloat("maxTorque_" + indexCar);
		maxBreak = PlayerPrefs.GetFloat("maxBreak_" + indexCar);
		
		BuyCar = PlayerPrefs.GetInt("BuyCar_" + indexCar);
		
		advertising = PlayerPrefs.GetInt("advertising");
		adverB = PlayerPrefs.GetInt("adverB");
		adverTime = PlayerPrefs.GetInt("adverTime");
		time = DateTime.Now;
		
		if(rating == 0){
			rating = PlayerPrefs.GetInt("rating");
		}
		
		// On the first frame after an ad is counted, remember the current hour so the count can be
		// cleared later.
		if(advertising >= 1 && adverB == 0){
			adverTime = time.Hour;
			adverB = 1;
			PlayerPrefs.SetInt("adverB",adverB);
			PlayerPrefs.SetInt("adverTime",adverTime);
		}
		
		// Clears the ad count as soon as the clock hour differs from the stored one; for example,
		// an ad watched at 14:50 unlocks the ad button again at 15:00.
		if((adverB == 1 && adverTime > time.Hour) || (adverB == 1 && adverTime < time.Hour)){
			advertising = 0;
			PlayerPrefs.SetInt("advertising",advertising);
			adverB = 0;
			PlayerPrefs.SetInt("adverB",adverB);
		}
		//car
		for(int i=0; i<car.Length; i++){
			car[i].SetActive(false);
		}
		car[indexCar].SetActive(true);
		
		// Each later car adds 9 to the bar numerator, so its bars start longer. With Screen.width
		// 1200 (integer 200 after /6), car 2 at speed level 1 gives 200*(3+18)/30 = 140 px, and
		// car 4 at level 3 gives 200*45/30 = 300 px.
		if(indexCar == 0){
			HealthBarSpeed = Screen.width/6*(maxSpeed*3)/30;
			HealthBarPower = Screen.width/6*(maxTorque*3)/30;
			HealthBarBreak = Screen.width/6*(maxBreak*3)/30;
			
			DesMaxSpeed = 72;
			DesMaxTorque = 185;
			DesMaxBreak = 1;
		}
		else if(indexCar == 1){
			HealthBarSpeed = Screen.width/6*(maxSpeed*3+9)/30;
			HealthBarPower = Screen.width/6*(maxTorque*3+9)/30;
			HealthBarBreak = Screen.width/6*(maxBreak*3+9)/30;
			
			DesMaxSpeed = 84;
			DesMaxTorque = 200;
			DesMaxBreak = 1.3f;
		}
		else if(indexCar == 2){
			HealthBarSpeed = Screen.width/6*(maxSpeed*3+18)/30;
			HealthBarPower = Screen.width/6*(maxTorque*3+18)/30;
			HealthBarBreak = Screen.width/6*(maxBreak*3+18)/30;
			
			DesMaxSpeed = 96;
			DesMaxTorque = 233;
			DesMaxBreak = 1.6f;
		}
		else if(indexCar == 3){
			HealthBarSpeed = Screen.width/6*(maxSpeed*3+27)/30;
			HealthBarPower = Screen.width/6*(maxTorque*3+27)/30;
			HealthBarBreak = Screen.width/6*(maxBreak*3+27)/30;
			
			DesMaxSpeed = 108;
			DesMaxTorque = 250;
			DesMaxBreak = 1.9f;
		}
		else if(indexCar == 4){
			HealthBarSpeed = Screen.width/6*(maxSpeed*3+36)/30;
			HealthBarPower = Screen.width/6*(maxTorque*3+36)/30;
			HealthBarBreak = Screen.width/6*(maxBreak*3+36)/30;
			
			DesMaxSpeed = 130;
			DesMaxTorque = 280;
			DesMaxBreak = 2.2f;
		}
		
		//price upgrades
		if(maxSpeed == 0){
			PriceMaxSpeed = 100;
		}
		if(maxSpeed == 1){
			PriceMaxSpeed = 250;
		}
		if(maxSpeed == 2){
			PriceMaxSpeed = 500;
		}
		if(maxTorque == 0){
			PriceMaxTorque = 100;
		}
		if(maxTorque == 1){
			PriceMaxTorque = 250;
		}
		if(maxTorque == 2){
			PriceMaxTorque = 500;
		}
		if(maxBreak == 0){
			PriceMaxBreak = 100;
		}
		if(maxBreak == 1){
			PriceMaxBreak = 250;
		}
		if(maxBreak == 2){
			PriceMaxBreak = 500;
		}
	}
	
	//two button web
	const string Address = "http://twitter.com/intent/tweet";
	//main
	const string textT = "The game Off Road : Race With Gate is a simulator of the rally off-road racing.";
	const string url = "https://play.google.com/store/apps/details?id=com.BrameVio.RaceWithGate";
	const string lang = "en";
	
	
	const string link = "https://play.google.com/store/apps/details?id=com.BrameVio.RaceWithGate";
	const string name = "4х4 Off Road : Race With Gate";
	const string caption = "4х4 Off Road : Race With Gate";
	const string description = "The game Off Road : Race With Gate is a simulator of the rally off-road racing.";
	
	void OnGUI () {
		
		//машина куплена или нет
		if(BuyCar == 0){
			GUI.Box(new Rect((Screen.width/2.6f),(Screen.height/3.5f),(Screen.width/4),(Screen.height/4)),priceCar[indexCar] + " $",locked);
			
			if(GUI.Button(new Rect((Screen.width/2.27f),(Screen.height/1.7f),(Screen.width/7),(Screen.height/18)),"buy",button)){
				click.Play();
				BuyCarB = true;
			}
		}
		
		// The confirm dialog stays open when money is short, because only a successful purchase or
		// pressing no closes it.
		if(BuyCarB){
			GUI.Box(new Rect((Screen.width/4),(Screen.height/3),(Screen.width/2),(Screen.height)/2.5f),"Buy car for " + priceCar[indexCar] + " $ ?",purchase);
			
			if(GUI.Button(new Rect((Screen.width/3),(Screen.height/1.57f),(Screen.width/7),(Screen.height/18)),"yes",button)){
				if(money >= priceCar[indexCar]){
					click.Play();
					BuyCar = 1;
					PlayerPrefs.SetInt("BuyCar_" + indexCar,BuyCar);
					money -= priceCar[indexCar];
					PlayerPrefs.SetInt("money",money);
					BuyCarB = false;
				}
			}
			
			if(GUI.Button(new Rect((Screen.width/1.9f),(Screen.height/1.57f),(Screen.width/7),(Screen.height/18)),"no",button)){
				click.Play();
				BuyCarB = false;
			}
		}
		
		GUI.Box(new Rect((Screen.width/1.2f), 0,(Screen.width/6),(Screen.height/9)), money + " $",boxMoney);
		
		if(GUI.Button(new Rect((Screen.width/1.161f),(Screen.height/8),(Screen.width/7),(Screen.height/20)),"freebuy",freeBuy)){
			click.Play();
			freeBuyB = true;
		}
		
		//buy
		if(freeBuyB){
			// The ad button is drawn only while online and while no ad has been counted this hour;
			// GUI.Button comes last in the condition, so it is not drawn when either check fails.
			if(intrnetAn && advertising < 1 && GUI.Button(new Rect((Screen.width/2.5f),(Screen.height/3),(Screen.width/5),(Screen.height/4)),string.Empty,reklama)){
				click.Play();
				AdmobAd.Instance().ShowInterstitialAd();
				rek = true;
			}
			GUI.Label(new Rect((Screen.width/3.5f),(Screen.height/1.68f),(Screen.width/5),(Screen.height/4)),"earn each hour free play money", text);
			
			if(GUI.Button(new Rect((Screen.width/2.35f),(Screen.height/1.57f),(Screen.width/7),(Screen.height/18)),"close",button)){
				click.Play();
				freeBuyB = false;
			}
		}
		
		// Counts down with Time.deltaTime after the ad is shown. After 4 seconds the player gets
		// 300 and advertising rises, which hides the ad button until the hourly reset in Update.
		if(rek){
			tim -= Time.deltaTime;
			
			if(tim <= 0){
				advertising ++;
				PlayerPrefs.SetInt("advertising",advertising);
				money += 300;
				PlayerPrefs.SetInt("money",money);//начисление игровой денги
				freeBuyB = false;
				rek = false;
				tim = 4;
			}
		}
		
		//спидометр
		GUI.Box(new Rect(0, (Screen.height/1.38f),(Screen.width),(Screen.height/3.3f)),string.Empty,ramka);
		
		//индикаторы
		GUI.Box(new Rect((Screen.width/5), (Screen.height/1.31f),HealthBarSpeed,(Screen.height/16)),string.Empty,fonIndikator);
		// Each stat is a filled box of the computed bar width, drawn under a fixed frame a quarter
		// of the screen wide.
		GUI.Box(new Rect((Screen.width/5), (Screen.height/1.31f),(Screen.width/4),(Screen.height/15)),string.Empty,indicator);
		GUI.Box(new Rect((Screen.width/5), (Screen.height/1.19f),HealthBarPower,(Screen.height/16)),string.Empty,fonIndikator);
		GUI.Box(new Rect((Screen.width/5), (Screen.height/1.19f),(Screen.width/4),(Screen.height/15)),string.Empty,indicator);
		GUI.Box(new Rect((Screen.width/5), (Screen.height/1.09f),HealthBarBreak,(Screen.height/16)),string.Empty,fonIndikator);
		GUI.Box(new Rect((Screen.width/5), (Screen.height/1.09f),(Screen.width/4),(Screen.height/15)),string.Empty,indicator);
		
		//макс скороость
		if(GUI.Button(new Rect(10,(Screen.height/1.31f),(Screen.width/6),(Screen.height/14)),"speed",buttonUP) && maxSpeed != 3 && BuyCar != 0){
			click.Play();
			maxSpeedB = true;
		}
		
		// The speed, power and brake sections share one pattern. The button is tested first, so it
		// is always drawn, but clicks are ignored at level 3 or when the car is not owned. A yes
		// answer charges the price, raises the level by one and saves it under the per-car key.
		if(maxSpeedB){
			GUI.Box(new Rect((Screen.width/4),(Screen.height/3),(Screen.width/2),(Screen.height)/2.5f),"Buy upgrades for " + PriceMaxSpeed + " $ ?",purchase);
			
			if(GUI.Button(new Rect((Screen.width/3),(Screen.height/1.57f),(Screen.width/7),(Screen.height/18)),"yes",button)){
				// A yes with too little money does nothing and leaves the dialog open.
				if(money >= PriceMaxSpeed){
					click.Play();
					maxSpeed ++;
					PlayerPrefs.SetFloat("maxSpeed_" + indexCar,maxSpeed);
					money -= PriceMaxSpeed;
					PlayerPrefs.SetInt("money",money);
					maxSpeedB = false;
				}
			}
			
			if(GUI.Button(new Rect((Screen.width/1.9f),(Screen.height/1.57f),(Screen.width/7),(Screen.height/18)),"no",button)){
				click.Play();
				maxSpeedB = false;
			}
		}
		
		//макс крутящий момент
		if(GUI.Button(new Rect(10,(Screen.height/1.19f),(Screen.width/6),(Screen.height/14)),"power",buttonUP) && maxTorque != 3 && BuyCar != 0){
			click.Play();
			maxTorqueB = true;
		}
		
		if(maxTorqueB){
			GUI.Box(new Rect((Screen.width/4),(Screen.height/3),(Screen.width/2),(Screen.height)/2.5f),"Buy upgrades for " + PriceMaxTorque + " $ ?",purchase);
			
			if(GUI.Button(new Rect((Screen.width/3),(Screen.height/1.57f),(Screen.width/7),(Screen.height/18)),"yes",button)){
				if(money >= PriceMaxTorque){
					click.Play();
					maxTorque ++;
					PlayerPrefs.SetFloat("maxTorque_" + indexCar,maxTorque);
					money -= PriceMaxTorque;
					PlayerPrefs.SetInt("money",money);
					maxTorqueB = false;
				}
			}
			
			if(GUI.Button(new Rect((Screen.width/1.9f),(Screen.height/1.57f),(Screen.width/7),(Screen.height/18)),"no",button)){
				click.Play();
				maxTorqueB = false;
			}
		}
		
		//макс торможение
		if(GUI.Button(new Rect(10,(Screen.height/1.09f),(Screen.width/6),(Screen.height/14)),"brake",buttonUP) && maxBreak != 3 && BuyCar != 0){
			click.Play();
			maxBreakB = true;
		}
		
		if(maxBreakB){
			GUI.Box(new Rect((Screen.width/4),(Screen.height/3),(Screen.width/2),(Screen.height)/2.5f),"Buy upgrades for " + PriceMaxBreak + " $ ?",purchase);
			
			if(GUI.Button(new Rect((Screen.width/3),(Screen.height/1.57f),(Screen.width/7),(Screen.height/18)),"yes",button)){
				if(money >= PriceMaxBreak){
					click.Play();
					maxBreak ++;
					PlayerPrefs.SetFloat("maxBreak_" + indexCar,maxBreak);
					money -= PriceMaxBreak;
					PlayerPrefs.SetInt("money",money);
					maxBreakB = false;
				}
			}
			
			if(GUI.Button(new Rect((Screen.width/1.9f),(Screen.height/1.57f),(Screen.width/7),(Screen.height/18)),"no",button)){
				click.Play();
				maxBreakB = false;
			}
		}
		
		//вибор машинки
		if(GUI.Button(new Rect((Screen.width/1.1f),(Screen.height/2.8f),(Screen.width/12),(Screen.height/6)),string.Empty ,selectCarR)){
			click.Play();
			// The arrows step through car indices and wrap at either end; for example, pressing
			// right on the last car goes to 0. The new index is saved and takes effect next
			// Update.
			if(indexCar < car.Length-1){
				indexCar ++;
			}else{
				indexCar = 0;
			}
			PlayerPrefs.SetInt("indexCar",indexCar);
		}
		
		if(GUI.Button(new Rect(10,(Screen.height/2.8f),(Screen.width/12),(Screen.height/6)),string.Empty,selectCarL)){
			click.Play();
			if(indexCar > 0){
				indexCar --;
			}else{
				indexCar = car.Length-1;
			}
			PlayerPrefs.SetInt("indexCar",indexCar);
		}
		
		// Shows the fixed stats that Update set for the selected car.
		GUI.Label(new Rect((Screen.width/1.85f),(Screen.height/1.3f),200,30),"description",text);
		GUI.Label(new Rect((Screen.width/2.15f),(Screen.height/1.2f),200,30),"max speed  -  " + DesMaxSpeed + " km",text);
		GUI.Label(new Rect((Screen.width/2.15f),(Screen.height/1.14f),200,30),"max power  -  " + DesMaxTorque,text);
		GUI.Label(new Rect((Screen.width/2.15f),(Screen.height/1.087f),200,30),"max brake  -  " + DesMaxBreak,text);
		
		//web
		if(GUI.Button(new Rect((Screen.width/10),10,(Screen.width/20),(Screen.height/12)),"",facebook)){
			click.Play();
			Application.OpenURL(ShareUrl + "?app_id=" + AppId + 
			                    "&link="+ WWW.EscapeURL(link)+
			                    "&name="+ WWW.EscapeURL(name)+
			                    "&caption="+ WWW.EscapeURL(caption)+
			                    "&description="+ WWW.EscapeURL(description)+
			                    "&redirect_uri="+ WWW.EscapeURL("http://www.facebook.com/"));
		}
		
		if(GUI.Button(new Rect((Screen.width/6.5f),10,(Screen.width/20),(Screen.height/12)),"",vk)){
			click.Play();
			Application.OpenURL("http://vk.com/share.php?url="+ ApplicationLink+"&title="+Title+"&description="+Description);
		}
		
		if(GUI.Button(new Rect((Screen.width/4.83f),10,(Screen.width/20),(Screen.height/12)),"",twitter)){
			click.Play();
			Application.OpenURL(Address +
			                    "?text="+ WWW.EscapeURL(textT) +
			                    "&url="+ WWW.EscapeURL(url) +
			                    "&lang="+ WWW.EscapeURL(lang));
		}
		
		//rating
		if(rating == 0){
			// The rate button shows until it is pressed once; pressing it opens the store page and
			// saves rating 1, so it stays hidden from then on.
			if(GUI.Button(new Rect(10,(Screen.height/1.6f),(Screen.width/8),(Screen.height/13)),string.Empty,assess)){
				Application.OpenURL(ApplicationLink);
				rating = 1;
				PlayerPrefs.SetInt("rating",rating);
			}
		}
	}
}
