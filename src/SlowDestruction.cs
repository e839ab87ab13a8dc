/*
 * Breaks a bonus box apart line by line on a fixed-step timer, in the order given by inspector
 * index arrays. An earthquake makes two passes of twelve entries, first EarthquakeArray and then
 * EarthquakeArray2. Napalm makes one pass of twelve entries from NapalmArray. Each step calls
 * BonusBox.DestroyLine and lowers a threshold, so the next step waits until the countdown passes
 * it. When MyTimer drops below MyTimerEnd, the echo clip is cleared and the object is deactivated,
 * whether or not a pass has finished.
 */
using UnityEngine;

public class SlowDestruction : MonoBehaviour {



        //Постепенное удаление коробок.
        //Напалм и Землетрясение, порядок удаления задается массивами в инспекторе.

        [Tooltip("")]
        public bool Napalm;
        [Tooltip("")]
        public bool NapalmSound;
        [Tooltip("")]
        public bool Earthquake;
        [Tooltip("")]
        public bool EarthquakeP1;
        [Tooltip("")]
        public GameObject BoxBonus;

        private LevelCreate levelCreate;

        [Tooltip("")]
        public float MyTimer = 100f;
        [Tooltip("")]
        public float MyTimerEnd = 90f;
        [Tooltip("")]
        public float TimerCount = 100f;
        [Tooltip("")]
        public int MyCount ;
        [Tooltip("")]
        public int[] EarthquakeArray = new int [0];

        [Tooltip("")]
        public int[] EarthquakeArray2 = new int[0];

        [Tooltip("")]
        public int[] NapalmArray = new int[0];

        private void Awake()
        {
            levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
        }
        void Start () 
        {

        }
        void FixedUpdate()
        {
            if (!levelCreate.Pause)
            {
                // Fixed-step time only, and only while the level is not paused, so a pause freezes
                // both the destruction order and the shutdown countdown.
                MyTimer -= Time.fixedDeltaTime;     // Таймер
                if (Earthquake)
                {
                    // The first step fires on the first fixed update, because 100 minus one fixed
                    // step is below 100. Each later step fires once the countdown passes a
                    // threshold that has dropped by 0.08.
                    if (MyTimer < TimerCount)       // через определенный промежуток времени
                    {
                        TimerCount -= 0.08f;

                    if (!EarthquakeP1)
                        {
                          BoxBonus.GetComponent<BonusBox>().DestroyLine(EarthquakeArray[MyCount]);
                        }
                        else
                        {
                          BoxBonus.GetComponent<BonusBox>().DestroyLine(EarthquakeArray2[MyCount]);  // вызывается метод DestroyLine из BonusBox по индексу MyCount,
                        }
                        MyCount++;              // массив с коробками ломает.
                        // The first pass switches to the second array after twelve entries and
                        // restarts the index. Each earthquake array therefore needs at least
                        // twelve entries.
                        if (!EarthquakeP1 && MyCount >= 12)
                        {
                            EarthquakeP1 = true;
                            MyCount = 0;
                        }
                        // Right after the switch, MyCount is 0, so this check cannot end the
                        // earthquake in the same step. Ending only happens after twelve entries of
                        // the second array.
                        if (EarthquakeP1 && MyCount >= 12)
                        {
                             Earthquake = false;
                             // Hides the box sprite once every line has been destroyed.
                             BoxBonus.GetComponent<SpriteRenderer>().enabled = false;
                        }
                    }
                }
                if (Napalm)
                {
                    if (MyTimer < TimerCount)
                    {
                        // Napalm steps every 0.15 of fixed time. The twelve entries take about 1.8
                        // seconds.
                        TimerCount -= 0.15f;
                        BoxBonus.GetComponent<BonusBox>().DestroyLine(NapalmArray[MyCount]);
                        MyCount++;
                        if (MyCount >= 12)
                        {
                            Napalm = false;
                            BoxBonus.GetComponent<SpriteRenderer>().enabled = false;
                        }
                    }
                }
                // With the defaults of 100 and 90, the object shuts down after 10 seconds of
                // unpaused fixed time. That is longer than a full earthquake of about 24 × 0.08 ≈
                // 1.9 seconds.
                if (MyTimer < MyTimerEnd)
                {
                    levelCreate.AudioEcho[1].GetComponent<AudioSource>().clip = null;
                    gameObject.SetActive(false);
                }
            }
        }
}
