/*
 * Runs a level-up prize wheel panel. updateUI shows the star count, spins left, prize labels and
 * an animated XP bar, and enables spinning while spins remain. A spin gives a weighted random
 * value to the CollisionDetection on centralObj and turns the wheel each frame with blinking bulbs
 * until FreezWheel is called. StopWheel then reads the segment that collider hit and sends its
 * prize through UIRoot as a LevelUpSpinEvent. With no spins left, a timer stamped in PlayerPrefs
 * counts down nearly a day before sending a TimerCompleteEvent; coroutines animate the lights,
 * fades and particles through shared flag and alpha fields.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using com.zalrenix.dalretro.util;

namespace DalreTro.UI
{
	public class LevelUpController : MonoBehaviour , UIComponent  {


		/// <summary>
		/// Data for a full refresh; WheelAmount is ordered so that entry N-1 is both the prize of
		/// the segment named "circle N" and the text of valuesOnWheel[N-1].
		/// </summary>
		public struct LevelUpInfo : UIInfo
		{
			private int levelCount;
			private int spinCount;
			private int[] wheelAmount;
			private float aggregateXP;
			private float currentXP;

			public LevelUpInfo(int levlCount , int spinCount , int[] wheelAmount , float currentXP , float aggregateXP)
			{
				this.levelCount = levlCount;
				this.spinCount = spinCount;
				this.wheelAmount = wheelAmount;
				this.currentXP = currentXP;
				this.aggregateXP = aggregateXP;
			}
			public int LevelCount
			{
				get
				{
					return levelCount;
				}
			}
			public int SpinCount
			{
				get
				{
					return spinCount;
				}
			}
			public int[] WheelAmount
			{
				get
				{
					return wheelAmount;
				}
			}
			public float CurrentXP
			{
				get
				{
					return currentXP;
				}
			}
			public float AggregateXP
			{
				get
				{
					return aggregateXP;
				}
			}
			public string Id {
				get {
					return LevelUpController.LEVEL_UP_ID;
				}
			}
		}  
		public struct LevelUpUpdateSpinCountInfo : UIInfo
		{
			private int numOfSpins;
			/// <summary>
			/// Building this with zero spins writes currentTimeMillis to PlayerPrefs as the timer
			/// start, so it must be created before updateUI starts StartTimer. The value must be
			/// milliseconds since 1970 UTC, the unit StartTimer measures the current time in.
			/// </summary>
			public LevelUpUpdateSpinCountInfo(int numOfSpins , long currentTimeMillis)
			{
				this.numOfSpins = numOfSpins;
				if (numOfSpins == 0)
				{
					PlayerPrefs.SetString(TIME_KEY , currentTimeMillis.ToString());
				}

			}
			public int NUM_OF_SPINS
			{
				get
				{
					return numOfSpins;
				}
			}
			public string Id {
				get {
					return LevelUpController.LEVEL_UP_ID;
				}
			}
		}  

		/// <summary>
		/// Sent by StartTimer once the cooldown has run out.
		/// </summary>
		public struct TimerCompleteEvent : UIEvent
		{
			public const string TIME_COMPLETE = "time complete";
			public string Id {
				get {
					return TIME_COMPLETE;
				}
			}
		}
		/// <summary>
		/// Carries the wheel state, WHEEL_SPINING or WHEEL_STOP, and the prize won; OnWheelStop
		/// writes both through the setters before sending it.
		/// </summary>
		public struct LevelUpSpinEvent : UIEvent
		{
			private int dailySpinAmount;
			private int wheelState;
            public LevelUpSpinEvent(int state)
            {
                wheelState = state;
                dailySpinAmount = 0;
            }
            public int WHEEL_STATE
            {
                get
                {
                    return wheelState;
                }
                set
                {
                    wheelState = value;
                }
            }
			public int DailySpinAmount
			{
				get
				{
					return dailySpinAmount;
				}
				set
				{
					dailySpinAmount = value;
				}
			}
			public string Id {
				get {
					return LevelUpController.LEVEL_UP_SPIN_EVENT;
				}
			}
		} 

		public struct LevelUpCloseEvent : UIEvent
		{
			public string Id {
				get {
					return LEVEL_UP_CLOSE_EVENT;
				}
			}
		}

		public struct LevelUpSpinCompleteEvent: UIEvent
		{
			public string Id {
				get {
					return LEVEL_UP_SPIN_COMPLETE_EVENT;
				}
			}
		}
		/// <summary>
		/// Width in UI units of the XP bar when current XP equals aggregate XP.
		/// </summary>
		public const float MAX_XP_BAR_LENTH = 435.0f;
		public const string LEVEL_UP_ID = "level id";
		public const string LEVEL_UP_CLOSE_EVENT = "level close";
		public const string LEVEL_UP_SPIN_EVENT = "spin event";
		public const string LEVEL_UP_SPIN_COMPLETE_EVENT = "spin complete";
		public const float INITIAL_TRAIL_POSITION = -4.9f;
		public const float TOTAL_TRAIL_LENGTH = 2.7f;
		/// <summary>
		/// PlayerPrefs keys: TIME_KEY holds the timer start in milliseconds, TIMER_STATUS holds
		/// TIMER_RUNNING or TIMER_STOP, and SPIN_COUNT_KEY holds SPIN_COUNT_ZERO or
		/// SPIN_COUNT_NON_ZERO.
		/// </summary>
		public const string TIME_KEY = "time key";
		public const string TIMER_STATUS = "timer status";
		public const string TIME_COMPLETE = "time complete";
		public const string SPIN_COUNT_KEY = "spin count key";
		public const int TIMER_RUNNING = 1;
		public const int TIMER_STOP = 0;
		public const int SPIN_COUNT_ZERO = 0;
		public const int SPIN_COUNT_NON_ZERO = 1;
		public const int WHEEL_SPINING = 1000;
		public const int WHEEL_STOP = 1001;
		/// <summary>
		/// Degrees per second, one full turn each second.
		/// </summary>
		private const int ROTATION_SPEED = 360;

		public Transform wheel;
		private float rotationSpeed;
		public Image bulbYellow;
		public Image bulbBlue;

		public Image bulbYellow_1;
		public Image bulbBlue_1;

		public Image bulbYellow_2;
		public Image bulbBlue_2;

		public Image bulbYellow_3;
		public Image bulbBlue_3;
		public Text starCount;
		public Text spinCount;
		public Text []valuesOnWheel;

		/// <summary>
		/// Frame counter that paces the bulb blinking in Update.
		/// </summary>
		private int count = 0;
		private bool blinkLights = false;
		private bool isSpinEnable = false;
		private bool isRotateWheel;

		private float time = 0.0f;
		public GameObject centralObj;

		private Rigidbody2D wheelRigidBody;
		private UIRoot root;
		private int[] wheelAmounts;
		private float aggregateXP;
		private float currentXP;
		public RectTransform xpBar;
		/// <summary>
		/// Created on each spin; because a struct stored in a field, the setters used in
		/// OnWheelStop change this field in place, which a local copy would not.
		/// </summary>
		private LevelUpSpinEvent spinEvent;
		public ParticleSystem particles;
		public ParticleSystem spinsAvailParticles;
		private bool inc = false;
		private bool incSpin = false;
		private bool isAnimateStar;
		private bool isAnimateAvailSpin;
		private bool isFade = false;
		/// <summary>
		/// Written by both RunColorFadeOnOffAnimation and AnimateParticleColor.
		/// </summary>
		private float alpha =0;
		private float alphaSpin = 0;
		private float alphaFade = 0;
		public Image aboveWheelShadow;
		public Image pointerCopy;
        public Text timer;
		private int lightCount = 0;

		/// <summary>
		/// Weighted pool of the values 0 to 9 from which each spin result is drawn.
		/// </summary>
		private int[] indexArray;
        void Awake()
		{	            
			root = GetComponentInParent<UIRoot>();

			this.indexArray = new int[550];

			int counter = 0;

			// Value i is written 100 - 10i times: 100 zeros, 90 ones, down to 10 nines, which
			// fills exactly the 550 slots. A uniform pick therefore returns 0 with chance 100/550
			// and 9 with chance 10/550.
			for (int i = 0; i<=9; i++)
			{
				for(int j = 0; j <= (99 - (i*10)); j++)
				{
					this.indexArray[counter] = i;
					counter++;
				}
			}
			this.Shuffle(this.indexArray);

		}
		public void onWindowFocusGain(bool focus) {}

		/// <summary>
		/// Deactivating the object halts its coroutines, so the timer status is recorded as
		/// stopped.
		/// </summary>
		void OnDisable()
		{
			StopCoroutine(StartTimer());
			PlayerPrefs.SetInt(TIMER_STATUS , TIMER_STOP);

		}
		/// <summary>
		/// Called by showUI before updateUI; resets the wheel speed and runs one shadow fade and
		/// one lights pass.
		/// </summary>
		private void StartGame()
		{
			rotationSpeed = ROTATION_SPEED;
			isFade = true;
			alpha = 0.6f;
			StartCoroutine(RunColorFadeOnOffAnimation());
			StartCoroutine(RunLightsAnimation());
 
        }

        void Update()
		{
            if (blinkLights)
            {
                // After the first pass count cycles from 1 to 10, so the bulbs shift about every
                // ten frames while the wheel spins.
                if (count == 10)
                {
                    blinkBulbs();
                    count = 0;
                }
                count++;
            }
			if(isRotateWheel)
			{
				RotateWheel();
			}

		}
        
        /// <summary>
        /// Swaps each slot with a random slot at or after it; Random.Range with ints excludes its
        /// upper bound, so every index stays in range.
        /// </summary>
        void Shuffle(int[] arr)
        {
            for(int i = 0; i < arr.Length; i++)
            {
				int temp = arr[i];
				int randomIndex = Random.Range(i, arr.Length);
                arr[i] = arr[randomIndex];
                arr[randomIndex] = temp;
            }
        }
		public void OnClickSpin()
		{	
			if(isSpinEnable)
			{				
				// A uniform index into the weighted pool, so lower values come up more often, as
				// traced in Awake.
				int randNum = this.indexArray[Random.Range(0 , this.indexArray.Length)];
                centralObj.GetComponent<CollisionDetection>().SetCollider(randNum);
            
				// With spinning disabled, further clicks do nothing until a later spin count above
				// zero enables it again.
				isSpinEnable = false;
				isRotateWheel = true;
                blinkLights = true;

                spinEvent = new LevelUpSpinEvent(WHEEL_SPINING);
			}

		}
		private void RotateWheel()
		{
			// Vector3.back turns the wheel about the negative z axis; at 360 degrees per second
			// and 60 frames per second each frame turns it 6 degrees.
			wheel.Rotate(Vector3.back * rotationSpeed * Time.deltaTime);
		}

		private void blinkBulbs()
		{	
			
				// Each bulb takes the colour of the next one in the ring and the last takes the
				// first's saved colour, so the light pattern moves one place per call.
				Color temp = bulbYellow.color;
	            bulbYellow.color =  bulbBlue.color;
	            bulbBlue.color = bulbYellow_1.color;
	            
				bulbYellow_1.color = bulbBlue_1.color;
				bulbBlue_1.color = bulbYellow_2.color;
		
				bulbYellow_2.color = bulbBlue_2.color;
				bulbBlue_2.color = bulbYellow_3.color;
				
				bulbYellow_3.color = bulbBlue_3.color;
				bulbBlue_3.color = temp;
			
		}

		private void SetLevelCount(int starCount)
		{
			// The label must already hold an integer, since int.Parse throws otherwise; the star
			// particles pulse only when the count rises by exactly one, e.g. 4 to 5 but not 4 to
			// 6.
			if((int.Parse(this.starCount.text) + 1) == starCount)
			{
				isAnimateStar = true;
				StartCoroutine(AnimateParticleColor());
			}
			this.starCount.text = starCount.ToString();
		}

		private void SetNumberOfSpinsAvailable(int spinCount)
        {
            // Any count above zero enables spinning and starts the particle pulse, one shadow fade
            // and one lights pass; zero or less darkens every bulb.
            if (spinCount > 0)
            {
				
				isSpinEnable = true;
				isAnimateAvailSpin = true;
				StartCoroutine(AnimateSpinParticleColor());
				StartCoroutine(RunColorFadeOnOffAnimation());
				StartCoroutine(RunLightsAnimation());
            }
            else
            { 
				SetLightsOff();
				isSpinEnable = false;
                isAnimateAvailSpin = false;
            }
            this.spinCount.text = spinCount.ToString();
        }

        public void updateUI(UIInfo uiInfo)
        {

			if (uiInfo is LevelUpInfo) 
			{
				LevelUpInfo info = (LevelUpInfo)uiInfo;			
				SetLevelCount(info.LevelCount);
				SetNumberOfSpinsAvailable(info.SpinCount);
			
				// Zero spins starts the countdown from the stamp saved in PlayerPrefs.
				if (info.SpinCount == 0)
				{
                    
					StartCoroutine(StartTimer());
					PlayerPrefs.SetInt(TIMER_STATUS, TIMER_RUNNING);
					PlayerPrefs.SetInt(SPIN_COUNT_KEY, SPIN_COUNT_ZERO);
				}
				else
				{
					PlayerPrefs.SetInt(SPIN_COUNT_KEY, SPIN_COUNT_NON_ZERO);
				}

				// The amounts are stored for GetSpinAmount and then written to the labels; the XP
				// bar grows meanwhile in its own coroutine.
				SetWheelAmount(info.WheelAmount);
				IncreaseXPBar(info.CurrentXP, info.AggregateXP);
				fillWheelAmount(this.valuesOnWheel, info.WheelAmount);
			} 
			else if (uiInfo is LevelUpUpdateSpinCountInfo) 
			{
				// This path only changes the spins and the timer; stars, XP and wheel amounts keep
				// their last values.
				LevelUpUpdateSpinCountInfo info = (LevelUpUpdateSpinCountInfo)uiInfo;	
				UpdateSpinCount(info.NUM_OF_SPINS);
				if (info.NUM_OF_SPINS == 0)
				{
                    
					StartCoroutine(StartTimer());
					PlayerPrefs.SetInt(TIMER_STATUS, TIMER_RUNNING);
					PlayerPrefs.SetInt(SPIN_COUNT_KEY, SPIN_COUNT_ZERO);
				}
				else
				{
					PlayerPrefs.SetInt(SPIN_COUNT_KEY, SPIN_COUNT_NON_ZERO);
				}

			}
		}
        public void showUI (UIInfo uiInfo)
		{
			// The object must be active before StartGame and updateUI start coroutines, since
			// Unity cannot start them on an inactive object; SetAsLastSibling draws the panel
			// above its siblings.
			this.gameObject.SetActive(true);
			this.transform.SetAsLastSibling();
            StartGame();
			
			updateUI(uiInfo);

        }
        public string Id
		{
			get
			{
				return LEVEL_UP_ID;
			}
		}
		public void hideUI(UIInfo uiInfo)
		{
			// Clearing these flags ends the star and spin particle loops at their next check.
			isAnimateStar = false;
            isAnimateAvailSpin = false;
            this.gameObject.SetActive(false);
		}

        private IEnumerator StartTimer()
		{ // time left for spin
			// A missing key reads as 0, which makes the elapsed span huge, so the timer ends on
			// the first frame.
			long time = long.Parse(PlayerPrefs.GetString(TIME_KEY , "0"));
			// Both stamps turn milliseconds since 1970 into ticks from DateTime's own origin, so
			// neither is a real calendar date but their difference is the true elapsed time.
			System.DateTime oldDateTime = new System.DateTime(time * System.TimeSpan.TicksPerMillisecond);
			System.DateTime Jan1st1970 = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
			CDebug.Sysouts.Log(time + " : " + ((System.DateTime.UtcNow - Jan1st1970).TotalMilliseconds));
			int hr = 23;
			int min = 59;
			int sec = 59;

			while(true)
			{// time difference between now and "time"
				System.DateTime newDateTime = new System.DateTime((long)((System.DateTime.UtcNow - Jan1st1970).TotalMilliseconds * System.TimeSpan.TicksPerMillisecond));
				System.TimeSpan span = newDateTime.Subtract(oldDateTime);
			    
				// The timer ends once 23:59:59 or more has passed since the stamp.
				if(span.TotalSeconds >= (hr * 3600 + min * 60 + sec))
			    {
			        timer.text = "SPINS AVAILABLE";
					root.invokeEventListener(new TimerCompleteEvent());
					PlayerPrefs.SetInt(TIMER_STATUS , TIMER_STOP);
			        yield break;
			    }
			    // Example: 1 h 20 min 5 s after the stamp this shows "22 : 39 : 54".
			    timer.text = (hr - span.Hours) + " : " + (min - span.Minutes) + " : " + (sec - span.Seconds);
			    // Waits one frame; Unity ignores the yielded number.
			    yield return 1;
			}
		}
		private void UpdateSpinCount(int spinCount)
		{
			this.spinCount.text = spinCount.ToString();
			SetNumberOfSpinsAvailable(spinCount);
		}
		private void fillWheelAmount(Text[] wheelText , int[] wheelAmount)
		{
			// wheelText needs at least as many labels as there are amounts.
			for(int i = 0; i< wheelAmount.Length; i++)
			{
				wheelText[i].text = "$" + wheelAmount[i];
			}
		}
		private void OnWheelStop()
		{
			blinkLights = false;
			// Reuses the event made in OnClickSpin, switching its state to WHEEL_STOP and adding
			// the prize of the segment the collider reports.
			spinEvent.WHEEL_STATE = WHEEL_STOP;
			spinEvent.DailySpinAmount = GetSpinAmount(centralObj.GetComponent<CollisionDetection>().coll);
			root.invokeEventListener(spinEvent);

		}
		private int GetSpinAmount(Collider2D col)
		{
			// A segment named "circle N" pays wheelAmounts[N-1], so wheelAmounts needs ten
			// entries; any other name pays 0.
			switch(col.gameObject.name)
			{
			case "circle 1":
				return wheelAmounts[0];

			case "circle 2":
				return wheelAmounts[1];

			case "circle 3":
				return wheelAmounts[2];

			case "circle 4":
				return wheelAmounts[3];

			case "circle 5":
				return wheelAmounts[4];

			case "circle 6":
				return wheelAmounts[5];

			case "circle 7":
				return wheelAmounts[6];

			case "circle 8":
				return wheelAmounts[7];

			case "circle 9":
				return wheelAmounts[8];

			case "circle 10":
				return wheelAmounts[9];

			default :
				return 0;
			}
		}
		public void SetWheelAmount(int[] wheelAmounts)
		{
			this.wheelAmounts = wheelAmounts;
		}
		private void StopWheel()
		{
			isRotateWheel = false;
			// Restores the default speed in case Speed was changed during the spin.
			rotationSpeed = ROTATION_SPEED;
			OnWheelStop();
		}
		public void FreezWheel()
		{	
			// Invoke finds the method by name, so renaming StopWheel breaks this call; the wheel
			// keeps turning for 0.1 seconds before it stops.
			Invoke("StopWheel",0.1f);

		}


        public float CurrentXP
        {
            set
            {
				currentXP = value;
            }
        }
        public float AggregateXP
        {
            set
            {

				aggregateXP = value;
            }
        }

		public void IncreaseXPBar(float currentXP , float aggregateXP)
		{
			// Example: current 30 of aggregate 100 gives a target width of 435 * 0.3 = 130.5.
			float xpBarLength = LevelUpController.MAX_XP_BAR_LENTH * (currentXP/aggregateXP);
			if(xpBar.sizeDelta.x > xpBarLength)
			{
				xpBar.sizeDelta = new Vector2(0 , xpBar.sizeDelta.y);
			}
			// The coroutine takes the width after any reset as its starting point.
			StartCoroutine(RunXPBarAnimation(xpBar.sizeDelta.x , xpBarLength , currentXP )); 
		}
		private IEnumerator RunXPBarAnimation(float currentBarLenth, float xpBarLength , float currentXP)
		{
			float lerpValue = 0.0f;

			// The bar only grows; IncreaseXPBar empties it first when the target is shorter than
			// its current width.
			while(this.xpBar.sizeDelta.x < xpBarLength)
			{
				// Each frame adds (target - start) * deltaTime / duration, with duration 1 s under
				// 60 XP and 2 s otherwise; from 0 to 130.5 with 30 XP the bar grows about 130.5
				// units per second and arrives in about one second.
				if(currentXP < 60)
				{
					lerpValue = GetLerpValue( xpBarLength - currentBarLenth , 1.0f );
				}
				else
				{
					lerpValue = GetLerpValue( xpBarLength - currentBarLenth , 2.0f );
				}
				
				xpBar.sizeDelta += Vector2.right * lerpValue;
				// Clamps the last step so the bar stops exactly at the target.
				if(xpBar.sizeDelta.x >= xpBarLength)
				{
					this.xpBar.sizeDelta = new Vector2(xpBarLength , this.xpBar.sizeDelta.y);
				}
				yield return 0;
			
			}

		}
		private IEnumerator RunColorFadeOnOffAnimation()
		{
			while(true)
			{
				// Steps alpha by 0.01 per frame on the shadow and the pointer copy, and ends the
				// pass once the pointer's alpha has gone past 0 or 0.6; from StartGame's 0.6 a
				// fade takes about sixty frames.
				if(isFade)
				{
					alpha -= 0.01f;
					if(pointerCopy.color.a < 0) 
					{
						alpha = 0;
						isFade = true;
						break;
					}
				}
				else
				{
					alpha += 0.01f;
					if(pointerCopy.color.a > 0.6f)
					{
						alpha = 0.6f;
						isFade = false;
						break;
					}
				}
				aboveWheelShadow.color = new Color(aboveWheelShadow.color.r  , aboveWheelShadow.color.g , aboveWheelShadow.color.b ,alpha );
				pointerCopy.color = new Color(pointerCopy.color.r  , pointerCopy.color.g , pointerCopy.color.b ,alpha );
				yield return 0;
			}
		}
		private float GetLerpValue(float distance , float time)
		{
			return (distance * Time.deltaTime / time);
		}

		public float Speed
		{
			set
			{			
				rotationSpeed = value;
			}
			get
			{
				return rotationSpeed;
			}
		}
		public void OnClickCross()
		{
			isAnimateStar = false;
			isAnimateAvailSpin = false;
            this.gameObject.SetActive(false);
			root.invokeEventListener(new LevelUpCloseEvent());
		}
        private IEnumerator AnimateParticleColor()
        {
            while (isAnimateStar)
            {
				// Ping-pongs the particles' start alpha between 0 and 0.79 in steps of 0.02, about
				// forty frames each way, until isAnimateStar is cleared.
				if(alpha <= 0)
				{
					alpha = 0;
					particles.startColor = new Color(particles.startColor.r, particles.startColor.g, particles.startColor.b, alpha);
					inc = true;
				}
				if(alpha >= 0.79)
				{
					alpha = 0.79f;
					particles.startColor = new Color(particles.startColor.r, particles.startColor.g, particles.startColor.b, alpha);
					inc = false;
				}
				if(inc)
				{
					
					alpha += 0.02f;
					particles.startColor = new Color(particles.startColor.r, particles.startColor.g, particles.startColor.b, alpha);
				}
				else
				{	
					alpha -= 0.02f;
					particles.startColor = new Color(particles.startColor.r, particles.startColor.g, particles.startColor.b, alpha);
				}
				
                yield return 0;
            }
        }
		private IEnumerator AnimateSpinParticleColor()
        {
            while (isAnimateAvailSpin)
            {
				// Same pulse as AnimateParticleColor but on its own alphaSpin and incSpin, so the
				// two loops do not change each other's values; it stops when isAnimateAvailSpin is
				// cleared.
				if(alphaSpin <= 0)
				{
					alphaSpin = 0;
					spinsAvailParticles.startColor = new Color(spinsAvailParticles.startColor.r, spinsAvailParticles.startColor.g, spinsAvailParticles.startColor.b, alphaSpin);
					incSpin = true;
				}
				if(alphaSpin >= 0.79)
				{
					alphaSpin = 0.79f;
					spinsAvailParticles.startColor = new Color(spinsAvailParticles.startColor.r, spinsAvailParticles.startColor.g, spinsAvailParticles.startColor.b, alphaSpin);
					incSpin = false;
				}
				if(incSpin)
				{
					alphaSpin += 0.02f;
					spinsAvailParticles.startColor = new Color(spinsAvailParticles.startColor.r, spinsAvailParticles.startColor.g, spinsAvailParticles.startColor.b, alphaSpin);
				}
				else
				{	
					alphaSpin -= 0.02f;
					spinsAvailParticles.startColor = new Color(spinsAvailParticles.startColor.r, spinsAvailParticles.startColor.g, spinsAvailParticles.startColor.b, alphaSpin);
				}
				
                yield return 0;
            }
        }
		private IEnumerator RunLightsAnimation()
		{
			while(true)
			{
				// One pass lasts 31 frames: frames 0, 10, 20 and 30 each light one pair of bulbs
				// with the two lit colours, then lightCount resets to 0 so the next pass starts
				// over.
				switch(lightCount)
				{
					case(0):
						bulbYellow.color = new Color(1.0f , 0.92941177f , 0 , 1.0f);
					    bulbBlue_3.color = new Color(1.0f , 0.20784314f , 0.20784314f , 1.0f);
						break;
					case(10):
						bulbYellow_3.color =  new Color(1.0f , 0.92941177f , 0 , 1.0f);
						bulbBlue.color = new Color(1.0f , 0.20784314f , 0.20784314f , 1.0f);
						break;
					case(20):
						bulbYellow_1.color =  new Color(1.0f , 0.92941177f , 0 , 1.0f);
						bulbBlue_2.color = new Color(1.0f , 0.20784314f , 0.20784314f , 1.0f);
						break;
					case(30):
						bulbYellow_2.color = new Color(1.0f , 0.92941177f , 0 , 1.0f);
						bulbBlue_1.color = new Color(1.0f , 0.20784314f , 0.20784314f , 1.0f);
						break;
				}
				lightCount++;
				yield return 0;
				if(lightCount > 30)
				{
					lightCount = 0;
					break;
				}
			}
		}
		private void SetLightsOff()
		{
			// Sets every bulb to opaque black, the state shown while no spin is available.
			bulbYellow.color = new Color(0 , 0 , 0 , 1.0f);
	        bulbBlue_3.color = new Color(0 , 0 , 0 , 1.0f);
			bulbYellow_3.color =  new Color(0 , 0 , 0 , 1.0f);
			bulbBlue.color = new Color(0 , 0 , 0 , 1.0f);
			bulbYellow_1.color =  new Color(0 , 0 , 0 , 1.0f);
			bulbBlue_2.color = new Color(0 , 0 , 0 , 1.0f);
			bulbYellow_2.color = new Color(0 , 0 , 0 , 1.0f);
			bulbBlue_1.color = new Color(0 , 0 , 0 , 1.0f);

		}
		
	}
}
