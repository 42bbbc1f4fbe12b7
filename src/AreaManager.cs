/*
 * Runs a timed day cycle for the area map. A timer gathers seconds each frame. Once MinutesPerDay
 * has passed with no popup open, NextDay does four things: the rival families attack, every
 * AreaBuildingScript is regrouped by its OwnedByFamily value, family 1's income is collected, and
 * the result is reported in a popup. The family lists are a shared cache rebuilt by
 * CheckFamilyBuildings, and Attacking, CollectProducedMoney and CheckForBuildingType read whatever
 * that last call left. A separate mm:ss countdown label runs from Minutes and Seconds, which
 * SetupTimer derives from DayTimer. Elapsed time and the clock hour are kept in PlayerPrefs so
 * that a restart within the same hour resumes the day.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AreaManager : MonoBehaviour {

	public Save_score saves;
	public MainCarScript MCS;

	/// <summary>
	/// Length of one day in minutes; every day-length check multiplies it by 60, so 1 means a
	/// 60-second day.
	/// </summary>
	public float MinutesPerDay = 1;
	/// <summary>
	/// Seconds elapsed in the current day, compared against MinutesPerDay*60 in Update and saved as
	/// a whole number by SaveDayTimer.
	/// </summary>
	public float DayTimer;

	/// <summary>
	/// Highest family index that attacks in Attacking, which loops from 2 up to this value; only 2,
	/// 3 and 4 have attack blocks, so larger values add nothing.
	/// </summary>
	public int AmmountOfFamilies = 4;
	/// <summary>
	/// Every building in the scene, found by CheckFamilyBuildings while the array is empty and
	/// reused after that.
	/// </summary>
	[HideInInspector]
	public AreaBuildingScript[] AllBuildings;
	/// <summary>
	/// One list per OwnedByFamily value 0 to 4, cleared and refilled by CheckFamilyBuildings;
	/// family 1 is the one counted on the HUD, and it never attacks in Attacking.
	/// </summary>
	[HideInInspector]
	public List<AreaBuildingScript> Family_0_Buildings = new List<AreaBuildingScript>();
	[HideInInspector]
	public List<AreaBuildingScript> Family_1_Buildings = new List<AreaBuildingScript>();
	[HideInInspector]
	public List<AreaBuildingScript> Family_2_Buildings = new List<AreaBuildingScript>();
	[HideInInspector]
	public List<AreaBuildingScript> Family_3_Buildings = new List<AreaBuildingScript>();
	[HideInInspector]
	public List<AreaBuildingScript> Family_4_Buildings = new List<AreaBuildingScript>();
	/// <summary>
	/// Zeroed at the start of every CollectProducedMoney call; read for the income label and the
	/// new-day popup.
	/// </summary>
	public int TotalIncome;
	public UILabel PaymentTimer;

	/// <summary>
	/// Countdown shown in PaymentTimer, set by SetupTimer and ticked down once a second in Update.
	/// </summary>
	private int Minutes ;
	private int Seconds ;
	/// <summary>
	/// Frame time gathered toward the next one-second tick of the countdown.
	/// </summary>
	private float TempTimer ;

	/// <summary>
	/// Reset at the start of NextDay and shown in its popup after the attacks.
	/// </summary>
	[HideInInspector]
	public int BuildingsLost;

	void Start () {
		// Only the clock hour is stored, so the saved elapsed time is resumed whenever the game
		// starts in the same hour as the stored one; otherwise a new day is forced.
		if(PlayerPrefs.GetInt("DayTimer") != DateTime.Now.Hour){
			PlayerPrefs.SetInt("DayTimer",DateTime.Now.Hour);
			// This is one second past the day length, so the first unpaused Update with no popup
			// open runs NextDay; with MinutesPerDay 1 this is 61 against a limit of 60.
			DayTimer = (MinutesPerDay*60)+1;
			Debug.Log("HOURS NOT EQUAL");
		}else{
			DayTimer = PlayerPrefs.GetInt("CurrentTimer");
		}
		SetupTimer();
		// Fills the family lists and the HUD labels before the first day ends.
		UpdateLabels();
	}
	void Update () {
	// While paused, neither the day timer nor the countdown label advances.
	if(!saves.Pause){
			DayTimer+= Time.deltaTime;
			// A popup flagged through the PopOpen key holds the day open: DayTimer keeps growing
			// past the limit until the popup closes, and the new day then starts at once.
			if(DayTimer >= MinutesPerDay*60 && !saves.Pause && PlayerPrefs.GetInt("PopOpen") == 0){
				PlayerPrefs.SetInt("DayTimer",DateTime.Now.Hour);
				DayTimer = 0;
					NextDay ();
			}

		
		// The displayed countdown is decremented separately, once per second of accumulated time,
		// rather than recomputed from DayTimer. It can drift from DayTimer until SetupTimer
		// resyncs it at the next day. It stops at 00:00 while a popup holds the day open.
		TempTimer+= Time.deltaTime;
		if(TempTimer >= 1){
			TempTimer = 0;
			if(Minutes > 0 || Seconds > 0) Seconds --;
			if(Seconds < 0){
				Seconds = 59;
				Minutes --;
			}
		}
		// Pads each part to two digits, so Minutes 3 and Seconds 7 show as 03:07 and Minutes 12
		// and Seconds 45 as 12:45.
		if(Minutes < 10){
				if(Seconds < 10){
					PaymentTimer.text = "0"+Minutes+":0"+Seconds;
				}else{
					PaymentTimer.text = "0"+Minutes+":"+Seconds;
				}
		}else{
			if(Seconds < 10){
				PaymentTimer.text = ""+Minutes+":0"+Seconds;
			}else{
				PaymentTimer.text = ""+Minutes+":"+Seconds;
			}
		}
	}
	}
	/// <summary>
	/// Order matters here. Attacks run against the family lists from the previous
	/// CheckFamilyBuildings, the lists are then rebuilt from current ownership, and income is
	/// collected only after that.
	/// </summary>
	public void NextDay(){
		Debug.Log("Next day!");
		 
		BuildingsLost = 0;
		Attacking();

		CheckFamilyBuildings();
		CollectProducedMoney(1,false);
		UpdateLabels ();

		// The income shown is the TotalIncome left by the check pass in UpdateLabels, because each
		// CollectProducedMoney call starts again from zero; a scene object named UI Root must
		// exist.
		GameObject.Find("UI Root").GetComponent<HUD_CameraScript>().OpenTextPopUp("New day!\n"+"The other families have been attacking, you lost "+BuildingsLost+" buildings.\nYou have to keep attacking to keep up your empire!\nYour empire made $"+TurnIntToString(TotalIncome));
		PlayerPrefs.SetInt("DayTimer",DateTime.Now.Hour);
		DayTimer = 0;
		// Restarts the countdown from DayTimer, now 0, so it shows the full day length.
		SetupTimer ();

	}
	/// <summary>
	/// Rebuilds the family lists before reading them, so the houses label counts family 1's
	/// buildings as currently owned; needs scene objects named HousesLabel and IncomeLabel.
	/// </summary>
	public void UpdateLabels(){
		CheckFamilyBuildings();
		CollectProducedMoney(1,true);
		GameObject.Find("HousesLabel").GetComponent<UILabel>().text = ""+Family_1_Buildings.Count;
		GameObject.Find("IncomeLabel").GetComponent<UILabel>().text = ""+TurnIntToString(TotalIncome);
	}
	/// <summary>
	/// Only the list for the given family is walked, and any value outside 1 to 4 just leaves
	/// TotalIncome at 0. Check is passed unchanged to each building's AddProducedMoney.
	/// </summary>
	public void CollectProducedMoney(int Family,bool Check = false){
		TotalIncome = 0;
		if(Family == 1){

			for(int i = 0; i < Family_1_Buildings.Count; i ++){
				Family_1_Buildings[i].AddProducedMoney (Check);
			
	}
		}
		if(Family == 2){
			
			for(int i = 0; i < Family_2_Buildings.Count; i ++){
				Family_2_Buildings[i].AddProducedMoney (Check);
				
			}
		}
		if(Family == 3){
			
			for(int i = 0; i < Family_3_Buildings.Count; i ++){
				Family_3_Buildings[i].AddProducedMoney (Check);
				
			}
		}
		if(Family == 4){
			
			for(int i = 0; i < Family_4_Buildings.Count; i ++){
				Family_4_Buildings[i].AddProducedMoney (Check);
				
			}
		}
	}
	/// <summary>
	/// A building whose OwnedByFamily lies outside 0 to 4 goes into no list and so takes part in
	/// neither attacks nor income.
	/// </summary>
	public void CheckFamilyBuildings(){
		Family_0_Buildings.Clear();
		Family_1_Buildings.Clear();
		Family_2_Buildings.Clear();
		Family_3_Buildings.Clear();
		Family_4_Buildings.Clear();
		// The scene is searched only while the array is empty, so later calls sort the same cached
		// set of buildings.
		if(AllBuildings.Length == 0){
			AllBuildings = (UnityEngine.Object.FindObjectsOfType(typeof(AreaBuildingScript)) as AreaBuildingScript[]);
		}
		for(int i = 0; i < AllBuildings.Length; i ++){
			if(AllBuildings[i].OwnedByFamily == 0){
				Family_0_Buildings.Add(AllBuildings[i]);
			}
			if(AllBuildings[i].OwnedByFamily == 1){

				Family_1_Buildings.Add(AllBuildings[i]);
			}
			if(AllBuildings[i].OwnedByFamily == 2){
				
				Family_2_Buildings.Add(AllBuildings[i]);
			}
			if(AllBuildings[i].OwnedByFamily == 3){
				
				Family_3_Buildings.Add(AllBuildings[i]);
			}
			if(AllBuildings[i].OwnedByFamily == 4){
				
				Family_4_Buildings.Add(AllBuildings[i]);
			}
		}
	}
	/// <summary>
	/// For each attacking family from 2 to 4 whose FD counter is 0 or less, one random building is
	/// picked from each other family's list, including families 0 and 1. Each pick is attacked with
	/// a 71% chance. The lists are not rebuilt between attackers, so one building can be targeted
	/// by several families in one call.
	/// </summary>
	public void Attacking(){
		for(int i = 2; i <= AmmountOfFamilies ;i ++){
			int chosenBuilding = 0;
			int Gangsters = 0;
			int GangstersLevel = 0;
			if(i == 2 && PlayerPrefs.GetInt("FD2") <= 0){
				if(Family_0_Buildings.Count > 0){
				chosenBuilding = UnityEngine.Random.Range(0,Family_0_Buildings.Count);
				// Random.Range with int bounds excludes the upper bound, so the change is -1, 0 or
				// +1. The result is clamped to 1..5: Guards 5 with +1 gives 5, and Guards 0 with
				// -1 gives 1.
				Gangsters = Family_0_Buildings[chosenBuilding].Guards + UnityEngine.Random.Range(-1,2);
					if(Gangsters > 5){
						Gangsters = 5;
					}
					if(Gangsters < 1){
						Gangsters = 1;
					}

				// The level is varied the same way and clamped to 1..4, so GuardsLevel 4 with +1
				// stays 4.
				GangstersLevel = Family_0_Buildings[chosenBuilding].GuardsLevel + UnityEngine.Random.Range(-1,2);
					if(GangstersLevel > 4){
						GangstersLevel = 4;
					}
					if(GangstersLevel < 1){
						GangstersLevel = 1;
					}
				
				
					// The attacking family's index i is passed to Battle along with the rolled
					// count and level.
					if(RandomBoolean(70)){Family_0_Buildings[chosenBuilding].Battle(i,Gangsters,GangstersLevel);}

				}
				//FAMILY 1:
				if(Family_1_Buildings.Count > 0){
					chosenBuilding = UnityEngine.Random.Range(0,Family_1_Buildings.Count);
					Gangsters = Family_1_Buildings[chosenBuilding].Guards + UnityEngine.Random.Range(-1,2);
					if(Gangsters > 5){
						Gangsters = 5;
					}
					if(Gangsters < 1){
						Gangsters = 1;
					}
					
					GangstersLevel = Family_1_Buildings[chosenBuilding].GuardsLevel + UnityEngine.Random.Range(-1,2);
					if(GangstersLevel > 4){
						GangstersLevel = 4;
					}
					if(GangstersLevel < 1){
						GangstersLevel = 1;
					}
				
					
					if(RandomBoolean(70)){Family_1_Buildings[chosenBuilding].Battle(i,Gangsters,GangstersLevel);}
				}
				//FAMILY 3:
				if(Family_3_Buildings.Count > 0){
					chosenBuilding = UnityEngine.Random.Range(0,Family_3_Buildings.Count);
					Gangsters = Family_3_Buildings[chosenBuilding].Guards + UnityEngine.Random.Range(-1,2);
					if(Gangsters > 5){
						Gangsters = 5;
					}
					if(Gangsters < 1){
						Gangsters = 1;
					}
					
					GangstersLevel = Family_3_Buildings[chosenBuilding].GuardsLevel + UnityEngine.Random.Range(-1,2);
					if(GangstersLevel > 4){
						GangstersLevel = 4;
					}
					if(GangstersLevel < 1){
						GangstersLevel = 1;
					}
					
					
					if(RandomBoolean(70)){Family_3_Buildings[chosenBuilding].Battle(i,Gangsters,GangstersLevel);}

				}

				//FAMILY 4:
				if(Family_4_Buildings.Count > 0){
					chosenBuilding = UnityEngine.Random.Range(0,Family_4_Buildings.Count);
					Gangsters = Family_4_Buildings[chosenBuilding].Guards + UnityEngine.Random.Range(-1,2);
					if(Gangsters > 5){
						Gangsters = 5;
					}
					if(Gangsters < 1){
						Gangsters = 1;
					}
					
					GangstersLevel = Family_4_Buildings[chosenBuilding].GuardsLevel + UnityEngine.Random.Range(-1,2);
					if(GangstersLevel > 4){
						GangstersLevel = 4;
					}
					if(GangstersLevel < 1){
						GangstersLevel = 1;
					}
					
					
					if(RandomBoolean(70)){Family_4_Buildings[chosenBuilding].Battle(i,Gangsters,GangstersLevel);}
				}
			}

			// Family 3 attacks families 0, 1, 2 and 4 with the same rolls as family 2.
			if(i == 3 && PlayerPrefs.GetInt("FD3") <= 0){
				if(Family_0_Buildings.Count > 0){
					chosenBuilding = UnityEngine.Random.Range(0,Family_0_Buildings.Count);
					Gangsters = Family_0_Buildings[chosenBuilding].Guards + UnityEngine.Random.Range(-1,2);
					if(Gangsters > 5){
						Gangsters = 5;
					}
					if(Gangsters < 1){
						Gangsters = 1;
					}
					
					GangstersLevel = Family_0_Buildings[chosenBuilding].GuardsLevel + UnityEngine.Random.Range(-1,2);
					if(GangstersLevel > 4){
						GangstersLevel = 4;
					}
					if(GangstersLevel < 1){
						GangstersLevel = 1;
					}
					
					
					if(RandomBoolean(70)){Family_0_Buildings[chosenBuilding].Battle(i,Gangsters,GangstersLevel);}
				}
				//FAMILY 1:
				if(Family_1_Buildings.Count > 0){
					chosenBuilding = UnityEngine.Random.Range(0,Family_1_Buildings.Count);
					Gangsters = Family_1_Buildings[chosenBuilding].Guards + UnityEngine.Random.Range(-1,2);
					if(Gangsters > 5){
						Gangsters = 5;
					}
					if(Gangsters < 1){
						Gangsters = 1;
					}
					
					GangstersLevel = Family_1_Buildings[chosenBuilding].GuardsLevel + UnityEngine.Random.Range(-1,2);
					if(GangstersLevel > 4){
						GangstersLevel = 4;
					}
					if(GangstersLevel < 1){
						GangstersLevel = 1;
					}
					
					
					if(RandomBoolean(70)){Family_1_Buildings[chosenBuilding].Battle(i,Gangsters,GangstersLevel);}
				}
				//FAMILY 2:
				if(Family_2_Buildings.Count > 0){
					chosenBuilding = UnityEngine.Random.Range(0,Family_2_Buildings.Count);
					Gangsters = Family_2_Buildings[chosenBuilding].Guards + UnityEngine.Random.Range(-1,2);
					if(Gangsters > 5){
						Gangsters = 5;
					}
					if(Gangsters < 1){
						Gangsters = 1;
					}
					
					GangstersLevel = Family_2_Buildings[chosenBuilding].GuardsLevel + UnityEngine.Random.Range(-1,2);
					if(GangstersLevel > 4){
						GangstersLevel = 4;
					}
					if(GangstersLevel < 1){
						GangstersLevel = 1;
					}
					
					
					if(RandomBoolean(70)){Family_2_Buildings[chosenBuilding].Battle(i,Gangsters,GangstersLevel);}
				}
				
				//FAMILY 4:
				if(Family_4_Buildings.Count > 0){
					chosenBuilding = UnityEngine.Random.Range(0,Family_4_Buildings.Count);
					Gangsters = Family_4_Buildings[chosenBuilding].Guards + UnityEngine.Random.Range(-1,2);
					if(Gangsters > 5){
						Gangsters = 5;
					}
					if(Gangsters < 1){
						Gangsters = 1;
					}
					
					GangstersLevel = Family_4_Buildings[chosenBuilding].GuardsLevel + UnityEngine.Random.Range(-1,2);
					if(GangstersLevel > 4){
						GangstersLevel = 4;
					}
					if(GangstersLevel < 1){
						GangstersLevel = 1;
					}
					
					
					if(RandomBoolean(70)){Family_4_Buildings[chosenBuilding].Battle(i,Gangsters,GangstersLevel);}
				}
			}
			
			// Family 4 attacks families 0, 1, 2 and 3 with the same rolls.
			if(i == 4 && PlayerPrefs.GetInt("FD4") <= 0){
				if(Family_0_Buildings.Count > 0){
					chosenBuilding = UnityEngine.Random.Range(0,Family_0_Buildings.Count);
					Gangsters = Family_0_Buildings[chosenBuilding].Guards + UnityEngine.Random.Range(-1,2);
					if(Gangsters > 5){
						Gangsters = 5;
					}
					if(Gangsters < 1){
						Gangsters = 1;
					}
					
					GangstersLevel = Family_0_Buildings[chosenBuilding].GuardsLevel + UnityEngine.Random.Range(-1,2);
					if(GangstersLevel > 4){
						GangstersLevel = 4;
					}
					if(GangstersLevel < 1){
						GangstersLevel = 1;
					}
					
					
					if(RandomBoolean(70)){Family_0_Buildings[chosenBuilding].Battle(i,Gangsters,GangstersLevel);}
				}
				//FAMILY 1:
				if(Family_1_Buildings.Count > 0){
					chosenBuilding = UnityEngine.Random.Range(0,Family_1_Buildings.Count);
					Gangsters = Family_1_Buildings[chosenBuilding].Guards + UnityEngine.Random.Range(-1,2);
					if(Gangsters > 5){
						Gangsters = 5;
					}
					if(Gangsters < 1){
						Gangsters = 1;
					}
					
					GangstersLevel = Family_1_Buildings[chosenBuilding].GuardsLevel + UnityEngine.Random.Range(-1,2);
					if(GangstersLevel > 4){
						GangstersLevel = 4;
					}
					if(GangstersLevel < 1){
						GangstersLevel = 1;
					}
					
					
					if(RandomBoolean(70)){Family_1_Buildings[chosenBuilding].Battle(i,Gangsters,GangstersLevel);}
				}
				//FAMILY 2:
				if(Family_2_Buildings.Count > 0){
					chosenBuilding = UnityEngine.Random.Range(0,Family_2_Buildings.Count);
					Gangsters = Family_2_Buildings[chosenBuilding].Guards + UnityEngine.Random.Range(-1,2);
					if(Gangsters > 5){
						Gangsters = 5;
					}
					if(Gangsters < 1){
						Gangsters = 1;
					}
					
					GangstersLevel = Family_2_Buildings[chosenBuilding].GuardsLevel + UnityEngine.Random.Range(-1,2);
					if(GangstersLevel > 4){
						GangstersLevel = 4;
					}
					if(GangstersLevel < 1){
						GangstersLevel = 1;
					}
					
					
					if(RandomBoolean(70)){Family_2_Buildings[chosenBuilding].Battle(i,Gangsters,GangstersLevel);}
				}
				//FAMILY 3:
				if(Family_3_Buildings.Count > 0){
					chosenBuilding = UnityEngine.Random.Range(0,Family_3_Buildings.Count);
					Gangsters = Family_3_Buildings[chosenBuilding].Guards + UnityEngine.Random.Range(-1,2);
					if(Gangsters > 5){
						Gangsters = 5;
					}
					if(Gangsters < 1){
						Gangsters = 1;
					}
					
					GangstersLevel = Family_3_Buildings[chosenBuilding].GuardsLevel + UnityEngine.Random.Range(-1,2);
					if(GangstersLevel > 4){
						GangstersLevel = 4;
					}
					if(GangstersLevel < 1){
						GangstersLevel = 1;
					}
					
					
					if(RandomBoolean(70)){Family_3_Buildings[chosenBuilding].Battle(i,Gangsters,GangstersLevel);}
				}
			}
		
		}
		// Counters are lowered after all attacks in this call, so a family whose counter is n at
		// the start sits out n calls in a row. FD2 of 1 skips this call and drops to 0, and family
		// 2 attacks on the next call.
		if(PlayerPrefs.GetInt("FD2") > 0){
			PlayerPrefs.SetInt ("FD2",PlayerPrefs.GetInt("FD2")-1);
		}
		if(PlayerPrefs.GetInt("FD3") > 0){
			PlayerPrefs.SetInt ("FD3",PlayerPrefs.GetInt("FD3")-1);
		}
		if(PlayerPrefs.GetInt("FD4") > 0){
			PlayerPrefs.SetInt ("FD4",PlayerPrefs.GetInt("FD4")-1);
		}

	}

	public void SetupTimer(){
		// The remaining seconds are truncated to an int and split into minutes and seconds.
		// MinutesPerDay 2.5 with DayTimer 0 gives 150, or 2 minutes 30 seconds; MinutesPerDay 1
		// with DayTimer 15.7 gives (int)44.3 = 44, or 0:44.
		int timer = (int)(MinutesPerDay*60-DayTimer);
		Minutes = 0;
		Seconds = 0;
		Debug.Log(MinutesPerDay);
		Debug.Log(MinutesPerDay*60);
		Debug.Log(DayTimer);

		while(timer >= 60){
			Minutes += 1;
			timer -= 60;
		}
		// After the loop, timer is always under 60, so this always assigns the remainder.
		if(timer < 60){
			Seconds = timer;
		}
		Debug.Log(Minutes);
		Debug.Log(Seconds);
	}
	bool RandomBoolean (int rand)
	{
		// Range(0,100) yields 0..99 and the test is inclusive, so 71 of the 100 values pass;
		// RandomBoolean(70) is true 71% of the time.
		int rnd = UnityEngine.Random.Range (0,100);
		if(rnd <= rand){return true;}
		else{return false;}

	}
	/// <summary>
	/// Relies on the lists from the last CheckFamilyBuildings. The loop does not stop at a match,
	/// so saves.CheckedBuilingID ends up as the Building_ID of the last matching building in list
	/// order. With no match, or a family outside 1 to 4, it is left untouched and false is
	/// returned.
	/// </summary>
	public bool CheckForBuildingType(int Family, int Type){
		bool hasbuilding = false;
		if(Family == 1){
			for(int i = 0; i < Family_1_Buildings.Count; i ++){
				if(Family_1_Buildings[i].BuildingType == Type){
					hasbuilding = true;
					saves.CheckedBuilingID = Family_1_Buildings[i].Building_ID;
				}
			}
		}
		if(Family == 2){
			for(int i = 0; i < Family_2_Buildings.Count; i ++){
				if(Family_2_Buildings[i].BuildingType == Type){
					hasbuilding = true;
					saves.CheckedBuilingID = Family_2_Buildings[i].Building_ID;
				}
			}
		}
		if(Family == 3){
			for(int i = 0; i < Family_3_Buildings.Count; i ++){
				if(Family_3_Buildings[i].BuildingType == Type){
					hasbuilding = true;
					saves.CheckedBuilingID = Family_3_Buildings[i].Building_ID;
				}
			}
		}
		if(Family == 4){
			for(int i = 0; i < Family_4_Buildings.Count; i ++){
				if(Family_4_Buildings[i].BuildingType == Type){
					hasbuilding = true;
					saves.CheckedBuilingID = Family_4_Buildings[i].Building_ID;
				}
			}
		}
		return hasbuilding;
	}
	/// <summary>
	/// Inserts dots as thousands separators for numbers of 4 to 9 characters; shorter or longer
	/// strings come back unchanged.
	/// </summary>
	string TurnIntToString(int Number){
		string temp = Number.ToString();
		if(temp.Length == 4){
			//x.xxx
			temp = temp.Insert (1,".");
		}
		else if (temp.Length == 5){
			//xx.xxx
			temp = temp.Insert (2,".");
		}
		else if (temp.Length == 6){
			//xxx.xxx
			temp = temp.Insert (3,".");
		}
		else if (temp.Length == 7){
			//x.xxx.xxx
			temp = temp.Insert (1,".");
			// The second index counts the dot already inserted: 1234567 becomes 1.234567, and
			// inserting at 5 then gives 1.234.567.
			temp = temp.Insert (5,".");
		}
		else if (temp.Length == 8){
			//xx.xxx.xxx
			temp = temp.Insert (2,".");
			temp = temp.Insert (6,".");
		}
		else if (temp.Length == 9){
			//xxx.xxx.xxx
			temp = temp.Insert (3,".");
			temp = temp.Insert (7,".");
		}
		return temp;
	}

	/// <summary>
	/// Stores whole seconds only, so any fraction of a second is dropped; Start reads both keys
	/// back.
	/// </summary>
	public void SaveDayTimer(){
		PlayerPrefs.SetInt("DayTimer",DateTime.Now.Hour);
		PlayerPrefs.SetInt("CurrentTimer",(int)DayTimer);
	}
	/// <summary>
	/// Saving here lets the next Start resume the day if it runs within the same clock hour.
	/// </summary>
	public void OnApplicationQuit(){
		SaveDayTimer();
	}
}
