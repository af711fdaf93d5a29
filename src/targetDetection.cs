/*
 * Runs the delivery loop for up to four destinations on the vehicle this component sits on.
 * Passing a waiting-customer hurdle shows that customer and starts a patience coroutine that hides
 * the customer's five hearts one by one. Reaching a destination parks the vehicle, shows a happy
 * or sad face, adds 100 points and, on some levels, moves the map marker to the next destination.
 * Update ends the game when a waiting customer's last heart is gone, and each other non-ground
 * trigger costs one of three lives. On level 6, game over shows _unrealistic and waits 2 seconds
 * before calling GameDialogs.
 */
using UnityEngine;
using System.Collections;

public class targetDetection : MonoBehaviour {
	public GameObject destination1,arrow,tapToDeliverSprite;
	public GameObject waitingcustomerhurdle;
	public GameObject waitingCustomerSprite;
	public GameObject heart1,heart2,heart3,heart4,heart5;
/// <summary>
/// Lives left, set to 3 - count on each counted hit; nothing assigns it before the first hit.
/// </summary>
public static int totalLife;
	public GameObject happyFace;
	public GameObject sadFace;
	public GameObject truck;
	public GameObject trolly;
	public Sprite sadCustomer;

	public GameObject destination2,tapToDeliverSprite2;
	public GameObject waitingCustomerHurdle2;
	public GameObject waitingCustomerSprite2;
	public GameObject heart6,heart7,heart8,heart9,heart10;
	public GameObject happyFace2;
	public GameObject sadFace2;
	public GameObject controls;

	public GameObject destination3,tapToDeliverSprite3;
	public GameObject waitingCustomerHurdle3;
	public GameObject waitingCustomerSprite3;
	public GameObject heart11,heart12,heart13,heart14,heart15;
	public GameObject happyFace3;
	public GameObject sadFace3;

	public GameObject destination4,tapToDeliverSprite4;
	public GameObject waitingCustomerHurdle4;
	public GameObject waitingCustomerSprite4;
	public GameObject heart16,heart17,heart18,heart19,heart20;
	public GameObject happyFace4;
	public GameObject sadFace4;

	public GameObject dest1Follow,dest2Follow,dest3Follow,dest4Follow;

	public GameObject parkingRef1, parkingRef2, parkingRef3, parkingRef4;
	public GameObject _unrealistic;
	/// <summary>
	/// Life icons: those with an index below totalLife are shown. For example, after one hit
	/// totalLife is 2, so life[0] and life[1] stay on and the rest go off.
	/// </summary>
	public GameObject[] life;

	/// <summary>
	/// Static, so it is shared by all instances and outlives a scene load; Start sets it back to 0
	/// when the scene begins.
	/// </summary>
	public static int count = 0;
	void Start () {
		count = 0;
	

	}

	/// <summary>
	/// Checks each customer every frame; each check is the same except for which objects it uses.
	/// </summary>
	void Update () {
		
		//Used if the customer care meter reaches zero
		//Destination 1
		if(!heart5.activeSelf && waitingCustomerSprite.activeSelf)
		{
				// Reached when customer 1 has lost heart5, the last heart the patience coroutine
				// hides, while its sprite is still up. That lasts until the coroutine hides the
				// sprite one second later. Turning off the destination collider stops a late
				// arrival from counting as a delivery.
				destination1.GetComponent<BoxCollider>().enabled=false;
				sadFace.SetActive(true);
			
			if(Application.loadedLevel==6)
			{
				// This check runs every frame, so only the frame that first shows _unrealistic starts
				// the GameOver coroutine.
				if(!_unrealistic.activeSelf){
					_unrealistic.SetActive(true);
					StartCoroutine(GameOver(2));
				}

			}
			else
			{
				GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_GameOver();
			}
				
		}

		//Destination 2
		if(heart10 != null)
		{
			// Reached only when heart10 is assigned; the checks for customers 3 and 4 are likewise
			// skipped when heart15 or heart20 is unassigned.
			if(!heart10.activeSelf && waitingCustomerSprite2.activeSelf)
			{
				destination2.GetComponent<BoxCollider>().enabled=false;
				sadFace2.SetActive(true);
	
				if(Application.loadedLevel==6)
				{
					if(!_unrealistic.activeSelf){
						_unrealistic.SetActive(true);
						StartCoroutine(GameOver(2));
					}
				}
				else
				{
					GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_GameOver();
				}
			
			}
		}

		//Destination 3
		if(heart15 != null)
		{
			if(!heart15.activeSelf && waitingCustomerSprite3.activeSelf)
			{
				destination3.GetComponent<BoxCollider>().enabled=false;
				sadFace3.SetActive(true);
				
				if(Application.loadedLevel==6)
				{
					if(!_unrealistic.activeSelf){
						_unrealistic.SetActive(true);
						StartCoroutine(GameOver(2));
					}
				}
				else
				{
					GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_GameOver();
				}
			
			}
		}

		//Destination 4
		if(heart20 != null)
		{
			if(!heart20.activeSelf && waitingCustomerSprite4.activeSelf)
			{
				destination4.GetComponent<BoxCollider>().enabled=false;
				sadFace4.SetActive(true);
				
				if(Application.loadedLevel==6)
				{
					if(!_unrealistic.activeSelf){
						_unrealistic.SetActive(true);
						StartCoroutine(GameOver(2));
					}
				}
				else
				{
					GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_GameOver();
				}
			
			}
		}


	}

		//Destination ONE
	void OnTriggerEnter (Collider col) {
		// The blocks below are not exclusive. After the destination, hurdle and wood checks, the
		// final check still runs for any object that is none of the destinations or hurdles.
		if (col.collider.gameObject == destination1)
		{
			// Disabling the destination collider makes each arrival count once, so points and
			// faces are not applied again.
			col.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
			
			// The vehicle is snapped to the parking marker and made kinematic, so physics no
			// longer moves it while the tap-to-deliver prompt is up.
			transform.position=parkingRef1.transform.position;  
			GetComponent<Rigidbody>().isKinematic=true;
			
			arrow.SetActive(false);
			waitingCustomerSprite.SetActive(false);
			
			tapToDeliverSprite.SetActive(true);
			controls.SetActive(false);
			
			// heart5 still being active means the customer was reached before losing all patience.
			if(heart5.activeSelf)
			{
				happyFace.SetActive(true);
			}
			else if(!heart5.activeSelf)
			{
				sadFace.SetActive(true);
			}
			// Adds 100 to the saved points total; PlayerPrefs.GetInt returns 0 when no value is
			// saved yet.
			PlayerPrefs.SetInt("points", PlayerPrefs.GetInt("points")+100);
			
			// On levels 3 to 7, the map marker passes from destination 1 to destination 2 if that
			// marker exists.
			if(Application.loadedLevel==3||Application.loadedLevel==4||Application.loadedLevel==5||Application.loadedLevel==6||Application.loadedLevel==7)
			{
				
				
				dest1Follow.SetActive(false);
				if(dest2Follow!=null)
				{
					dest2Follow.SetActive(true);
				}
			}
			
			
		}

				//Destination TWO
		if (col.collider.gameObject == destination2)
		{
			col.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
			
			
			transform.position=parkingRef2.transform.position;  
			GetComponent<Rigidbody>().isKinematic=true;

			arrow.SetActive(false);
			waitingCustomerSprite2.SetActive(false);
			
			tapToDeliverSprite2.SetActive(true);
			

			
			if(heart10.activeSelf)
			{
				happyFace2.SetActive(true);
			}
			else if(!heart10.activeSelf)
			{
				sadFace2.SetActive(true);
			}
			PlayerPrefs.SetInt("points", PlayerPrefs.GetInt("points")+100);

			
			// Levels 4 to 7 pass the marker on to destination 3.
			if(Application.loadedLevel==4||Application.loadedLevel==5||Application.loadedLevel==6||Application.loadedLevel==7)
			{
				
				
				dest2Follow.SetActive(false);
				if(dest3Follow!=null)
				{
					dest3Follow.SetActive(true);
				}
			}
			
			
		}

				//Destination THREE
		if (col.collider.gameObject == destination3)
		{
			col.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
			
			

			// Destinations 3 and 4 have no parking marker, so the vehicle takes the destination's
			// X and Z and keeps its own height.
			transform.position=new Vector3(destination3.transform.position.x,transform.position.y,destination3.transform.position.z);  
			GetComponent<Rigidbody>().isKinematic=true;
			
			arrow.SetActive(false);
			waitingCustomerSprite3.SetActive(false);
			
			tapToDeliverSprite3.SetActive(true);

			
			if(heart15.activeSelf)
			{
				happyFace3.SetActive(true);
			}
			else if(!heart15.activeSelf)
			{
				sadFace3.SetActive(true);
			}
			PlayerPrefs.SetInt("points", PlayerPrefs.GetInt("points")+100);
			
			
			// Only levels 6 and 7 go on to destination 4.
			if(Application.loadedLevel==6||Application.loadedLevel==7)
			{
				
				dest3Follow.SetActive(false);
				if(dest4Follow!=null)
				{
					dest4Follow.SetActive(true);
				}

			}
			
			
		}

				//Destination FOUR
		if (col.collider.gameObject == destination4)
		{
			col.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
			
			
			transform.position=new Vector3(destination4.transform.position.x,transform.position.y,destination4.transform.position.z);  
			GetComponent<Rigidbody>().isKinematic=true;
			
			arrow.SetActive(false);
			waitingCustomerSprite4.SetActive(false);
			
			tapToDeliverSprite4.SetActive(true);

	
			
			if(heart20.activeSelf)
			{
				happyFace4.SetActive(true);
			}
			else if(!heart20.activeSelf)
			{
				sadFace4.SetActive(true);
			}
			PlayerPrefs.SetInt("points", PlayerPrefs.GetInt("points")+100);
			

				// Destination 4 is the last one, so its marker is hidden with no successor.
				dest4Follow.SetActive(false);
			
			
		}

		// The hurdle collider is disabled, so the customer appears only once and only one
		// countdown starts for this hurdle.
		if (col.collider.gameObject == waitingcustomerhurdle)
		{
			col.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
			waitingCustomerSprite.SetActive(true);
			
			// Each hurdle starts the same coroutine, which picks the customer to count down from
			// the level and from which customer sprite is active.
			StartCoroutine(customerPatienceLevel());
		}

		if (col.collider.gameObject == waitingCustomerHurdle2)
		{
			col.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
			waitingCustomerSprite2.SetActive(true);
			
			StartCoroutine(customerPatienceLevel());
		}

		if (col.collider.gameObject == waitingCustomerHurdle3)
		{
			col.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
			waitingCustomerSprite3.SetActive(true);
			
			StartCoroutine(customerPatienceLevel());
		}

		if (col.collider.gameObject == waitingCustomerHurdle4)
		{
			col.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
			waitingCustomerSprite4.SetActive(true);
			
			StartCoroutine(customerPatienceLevel());
		}

		// Touching an object tagged wood ends the game at once; it also counts as a hit in the
		// check below.
		if (col.collider.gameObject.tag == "wood"){
			if(Application.loadedLevel==6)
			{
				_unrealistic.SetActive(true);
				StartCoroutine(GameOver(2));
				
			}
			else
			{
				GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_GameOver();
			}
		}


		// Any object that is not tagged ground and is not a destination or hurdle counts as a hit.
		if (col.collider.gameObject != destination1 && col.collider.gameObject != waitingcustomerhurdle && col.collider.gameObject.tag != "ground" &&
		    col.collider.gameObject != destination2 && col.collider.gameObject != waitingCustomerHurdle2 &&
		    col.collider.gameObject != destination3 && col.collider.gameObject != waitingCustomerHurdle3 &&
		    col.collider.gameObject != destination4 && col.collider.gameObject != waitingCustomerHurdle4){
			count ++;
			// Three lives: count 1 gives totalLife 2, and count 3 gives 0, which ends the game. A
			// fourth hit gives -1 and reaches game over again.
			totalLife = 3 - count;
			if(totalLife <= 0)
			{
				if(Application.loadedLevel==6)
				{
					_unrealistic.SetActive(true);
					StartCoroutine(GameOver(2));
				}
				else
				{
					GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_GameOver();
				}
			}

			// Sets every life icon from totalLife on each hit, so the icons match the remaining
			// lives.
			for (int i = 0; i < life.Length; i++) {
				if(i < totalLife)
					life[i].SetActive(true);
				else
					life[i].SetActive(false);
			}
		}


	}

	/// <summary>
	/// Waits the given number of seconds, then asks the main camera's GameDialogs for the game-over
	/// dialog, so _unrealistic stays on screen that long first.
	/// </summary>
	IEnumerator GameOver(float time)
	{
				yield return new WaitForSeconds(time);

				GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_GameOver();
	}
	
	/// <summary>
	/// Counts down one customer's patience. Every 5 seconds one heart goes off, unless that
	/// customer's happy face is showing. The fifth heart goes at 25 seconds, the sprite turns sad
	/// then, and it is hidden at 26 seconds.
	/// </summary>
	IEnumerator customerPatienceLevel()
	{
		yield return new WaitForSeconds(5);
		// Customers are checked in order: 1, then 2, then 3 or 4. The first one whose sprite is
		// active on the listed levels is counted down, and yield break ends the run after customer
		// 1 or 2, so each run handles one customer.
		if(Application.loadedLevel==3||Application.loadedLevel==4||Application.loadedLevel==5||Application.loadedLevel==6)
		{
				if(waitingCustomerSprite.activeSelf)
				{
						if(!happyFace.activeSelf)
						{
							heart1.SetActive(false);
						}
						
						yield return new WaitForSeconds(5);
						if(!happyFace.activeSelf)
						{
							heart2.SetActive(false);
						}
						
						yield return new WaitForSeconds(5);
						if(!happyFace.activeSelf)
						{
							heart3.SetActive(false);
						}
						
						yield return new WaitForSeconds(5);
						if(!happyFace.activeSelf)
						{
							heart4.SetActive(false);
						}
						
						yield return new WaitForSeconds(5);
						if(!happyFace.activeSelf)
						{
							heart5.SetActive(false);
						}
					
					// The sad sprite is set whether or not the customer was served during the
					// countdown.
					waitingCustomerSprite.GetComponent<SpriteRenderer>().sprite=sadCustomer;
						yield return new WaitForSeconds(1);
						waitingCustomerSprite.SetActive(false);
						yield break;
				}
		}
		if(Application.loadedLevel==4||Application.loadedLevel==5||Application.loadedLevel==6)
		{
			if(waitingCustomerSprite2.activeSelf)
			{
					if(!happyFace2.activeSelf)
					{
							heart6.SetActive(false);
					}
					
					yield return new WaitForSeconds(5);
					if(!happyFace2.activeSelf)
					{
							heart7.SetActive(false);
					}
					
					yield return new WaitForSeconds(5);
					if(!happyFace2.activeSelf)
					{
							heart8.SetActive(false);
					}
					
					yield return new WaitForSeconds(5);
					if(!happyFace2.activeSelf)
					{
							heart9.SetActive(false);
					}
					
					yield return new WaitForSeconds(5);
					if(!happyFace2.activeSelf)
					{
							heart10.SetActive(false);
					}

					waitingCustomerSprite2.GetComponent<SpriteRenderer>().sprite=sadCustomer;
					yield return new WaitForSeconds(1);
					waitingCustomerSprite2.SetActive(false);
					yield break;
			}
		}

		// Customer 3 is counted only on level 6, and customer 4 only on level 7.
		if(Application.loadedLevel==6)
		{
			if(waitingCustomerSprite3.activeSelf)
			{
				if(!happyFace3.activeSelf)
				{
					heart11.SetActive(false);
				}
				
				yield return new WaitForSeconds(5);
				if(!happyFace3.activeSelf)
				{
					heart12.SetActive(false);
				}
				
				yield return new WaitForSeconds(5);
				if(!happyFace3.activeSelf)
				{
					heart13.SetActive(false);
				}
				
				yield return new WaitForSeconds(5);
				if(!happyFace3.activeSelf)
				{
					heart14.SetActive(false);
				}
				
				yield return new WaitForSeconds(5);
				if(!happyFace3.activeSelf)
				{
					heart15.SetActive(false);
				}

				waitingCustomerSprite3.GetComponent<SpriteRenderer>().sprite=sadCustomer;
				yield return new WaitForSeconds(1);
				waitingCustomerSprite3.SetActive(false);
			}
		}
		else if(Application.loadedLevel==7)
		{
			if(waitingCustomerSprite4.activeSelf)
			{
				if(!happyFace4.activeSelf)
				{
					heart16.SetActive(false);
				}
				
				yield return new WaitForSeconds(5);
				if(!happyFace4.activeSelf)
				{
					heart17.SetActive(false);
				}
				
				yield return new WaitForSeconds(5);
				if(!happyFace4.activeSelf)
				{
					heart18.SetActive(false);
				}
				
				yield return new WaitForSeconds(5);
				if(!happyFace4.activeSelf)
				{
					heart19.SetActive(false);
				}
				
				yield return new WaitForSeconds(5);
				if(!happyFace4.activeSelf)
				{
					heart20.SetActive(false);
				}

				waitingCustomerSprite4.GetComponent<SpriteRenderer>().sprite=sadCustomer;
				yield return new WaitForSeconds(1);
				waitingCustomerSprite4.SetActive(false);
			}
		}

	}

}
