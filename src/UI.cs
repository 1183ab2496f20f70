/*
 * Drives the in-game display from a PlayerManager. Each frame, Update copies its lifetime,
 * temperature, population, health, resource and science into texts and sliders, using the stored
 * language setting. Two hint lines are requested by writing codes into inforX and inforY;
 * FixedUpdate picks up a changed code, fills in the text and fades it out. IsDie ends a run once:
 * it ranks the lifetime against three stored best lifetimes and shows the death panel after a
 * delay.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI : MonoBehaviour {
	public PlayerManager thePlayer;

	public Text temperatureText;
    public Slider hpSlider;
	public Slider resourceSlider;
	public Text populationText;
	public Slider scienceSlider;
	public Text scienceText;

	public GameObject diePanel;
	public Text dieText;

	public Text inforMation;
	public Text inforMation2;

	public Text lifeTimeText;

	public int inforX;
	public int inforY;

	public GameObject recordObject11;
	public GameObject recordObject12;
	public GameObject recordObject21;
	public GameObject recordObject22;
	public GameObject recordObject31;
	public GameObject recordObject32;
	public TextMesh recordText1;
	public TextMesh recordText2;
	public TextMesh recordText3;

	public AudioSource dieMusic;
	public MusicController playingMusic1;
	public MusicController PlayingMusic2;

	public GameObject adText;

	/// <summary>
	/// Set by the first IsDie call, so the music, text and records are handled only once per scene
	/// load.
	/// </summary>
	private bool isDie;

	/// <summary>
	/// Current opacity of each hint line. It is set to 0.7 when a hint is shown, then lowered in
	/// FixedUpdate until it drops below zero.
	/// </summary>
	private float infoAlpha;
	private float infoAlpha2;

	/// <summary>
	/// The last hint codes acted on. They are compared with inforX and inforY to spot a new
	/// request.
	/// </summary>
	private int shownX;
	private int shownY;

	/// <summary>
	/// The three best lifetimes as read at Start, highest first. IsDie ranks the finished run
	/// against these cached values.
	/// </summary>
	private int record1;
	private int record2;
	private int record3;

	private int language;

	private int ads;



    // Use this for initialization
    void Start () {
		Together.TGSDK.Initialize ("YOUR_TGSDK_APP_ID","YOUR_TGSDK_CHANNEL_ID");

		adText.SetActive (false);

		// Defaults to 2 when nothing is stored. A value other than 1, 2 or 3 leaves the localized
		// texts holding whatever they already show.
		language = PlayerPrefs.GetInt ("languageID", 2);

		// Counts scene reloads, starting from 1; ReStart and Back raise it.
		ads = PlayerPrefs.GetInt ("ADS", 1);
		
		playingMusic1.isPlaying = true;

		diePanel.SetActive (false);

		infoAlpha = 0;
		infoAlpha2 = 0;

		record1 = PlayerPrefs.GetInt ("Record1", 0);
		record2 = PlayerPrefs.GetInt ("Record2", 0);
		record3 = PlayerPrefs.GetInt ("Record3", 0);

		recordText1.text = record1.ToString ();
		recordText2.text = record2.ToString ();
		recordText3.text = record3.ToString ();

		// Each record gets one of two markers. A record of 200 or more shows the second object, 1
		// to 199 shows the first, and 0 hides both and blanks the number. A negative record
		// matches no branch and leaves the objects as the scene set them.
		if (record1 >= 200)
		{
			recordObject11.SetActive (false);
			recordObject12.SetActive (true);
		} else if (record1 < 200 && record1 > 0)
		{
			recordObject11.SetActive (true);
			recordObject12.SetActive (false);
		} else if (record1 == 0)
		{
			recordObject11.SetActive (false);
			recordObject12.SetActive (false);
			recordText1.text = " ";
		}

		if (record2 >= 200)
		{
			recordObject21.SetActive (false);
			recordObject22.SetActive (true);
		} else if (record2 < 200 && record2 > 0)
		{
			recordObject21.SetActive (true);
			recordObject22.SetActive (false);
		} else if (record2 == 0)
		{
			recordObject21.SetActive (false);
			recordObject22.SetActive (false);
			recordText2.text = " ";
		}

		if (record3 >= 200)
		{
			recordObject31.SetActive (false);
			recordObject32.SetActive (true);
		} else if (record3 < 200 && record3 > 0)
		{
			recordObject31.SetActive (true);
			recordObject32.SetActive (false);
		} else if (record3 == 0)
		{
			recordObject31.SetActive (false);
			recordObject32.SetActive (false);
			recordText3.text = " ";
		}
    }

    // Update is called once per frame
    void Update()
    {
		lifeTimeText.text = (int)thePlayer.theLifeTime + string.Empty;

		temperatureText.text = (int)thePlayer.temperature + "℃";
		if (language == 1)
		{
			populationText.text = (int)thePlayer.population + "亿";
		} else if (language == 2)
		{
			populationText.text = (int)thePlayer.population + "billion";
		} else if (language == 3)
		{
			populationText.text = (int)thePlayer.population + "億";
		}

		hpSlider.value = thePlayer.health;
		resourceSlider.value = thePlayer.resource;
		scienceSlider.value = thePlayer.science;

		if (thePlayer.scienceLevel == 0)
		{
			if (language == 1)
			{
				scienceText.text = "无";
			} else if (language == 2)
			{
				scienceText.text = "None";
			} else if (language == 3)
			{
				scienceText.text = "無";
			}
		} else if (thePlayer.scienceLevel == 1)
		{
			if (language == 1)
			{
				scienceText.text = "原始文明";
			} else if (language == 2)
			{
				scienceText.text = "Primitive";
			} else if (language == 3)
			{
				scienceText.text = "原始文明";
			}
		} else if (thePlayer.scienceLevel == 2)
		{
			if (language == 1)
			{
				scienceText.text = "农业文明";
			} else if (language == 2)
			{
				scienceText.text = "Agricultural";
			} else if (language == 3)
			{
				scienceText.text = "農業文明";
			}
			// Reaching level 2 queues the first inforMation2 hint and level 4 the second. They are
			// shown only once, because shownY caches the last value.
			inforY = 1;
		} else if (thePlayer.scienceLevel == 3)
		{
			if (language == 1)
			{
				scienceText.text = "工业文明";
			} else if (language == 2)
			{
				scienceText.text = "Industrial";
			} else if (language == 3)
			{
				scienceText.text = "産業文明";
			}
		} else if (thePlayer.scienceLevel == 4)
		{
			if (language == 1)
			{
				scienceText.text = "太空电梯";
			} else if (language == 2)
			{
				scienceText.text = "Cosmic";
			} else if (language == 3)
			{
				scienceText.text = "宇宙エレベーター";
			}
			inforY = 2;
		} else if (thePlayer.scienceLevel == 5)
		{
			// Level 5 uses one string whatever the language. A level outside 0 to 5 leaves the
			// text unchanged.
			scienceText.text = "星舰国际";
		}


		// Opacity follows three temperature bands: for example, -150 fades toward 0.2, 20 toward
		// 0.6 and 150 toward 1.
		if (thePlayer.temperature <= -100)
		{
			temperatureText.CrossFadeAlpha (0.2f, 0.5f, false);
		} else if (thePlayer.temperature > -100 && thePlayer.temperature < 100)
		{
			temperatureText.CrossFadeAlpha (0.6f, 0.45f, false);
		} else if (thePlayer.temperature >= 100)
		{
			temperatureText.CrossFadeAlpha (1f, 0.5f, false);
		}
		
    }

	void FixedUpdate()
	{
		// Starting at 0.7 and falling by 0.5 per second, a hint fades in about 1.4 seconds. Once
		// the value goes negative, this block stops until a new hint resets it. Inside
		// FixedUpdate, Time.deltaTime gives the fixed step.
		if (infoAlpha >= 0)
		{
			infoAlpha -= 0.5f * Time.deltaTime;
			inforMation.CrossFadeAlpha (infoAlpha, 0.5f, false);
		} 

		if (infoAlpha2 >= 0)
		{
			infoAlpha2 -= 0.5f * Time.deltaTime;
			inforMation2.CrossFadeAlpha (infoAlpha2, 0.5f, false);
		}

		// shownX and shownY start at 0, so code 0 never triggers a hint. Setting the same code again
		// does not show it again.
		if (inforX != shownX)
		{
			shownX = inforX;
			InforMation (shownX);
		}

		if (inforY != shownY)
		{
			shownY = inforY;
			InforMation2 (shownY);
		}

		// This compares the truncated lifetime, so it holds on every fixed step while the lifetime
		// is from 200 up to just under 201.
		if ((int)thePlayer.theLifeTime == 200)
		{
			playingMusic1.Stop ();
			PlayingMusic2.Play ();
			playingMusic1.isPlaying = false;
			PlayingMusic2.isPlaying = true;
			inforY = 3;
		}
	}

	public void IsDie()
	{
		if (!isDie)
		{
			// Only one track is stopped, chosen by the isPlaying flags rather than by the actual
			// audio state.
			if (playingMusic1.isPlaying)
			{
				playingMusic1.Stop ();
			} else if (PlayingMusic2.isPlaying)
			{
				PlayingMusic2.Stop ();
			}

			isDie = true;

			if (language == 1)
			{
				dieText.text = "一个不知名的星球在它" + (int)thePlayer.theLifeTime + "亿岁的时候死掉了";
			} else if (language == 2)
			{
				dieText.text = "Your planet died at the age of " + (int)thePlayer.theLifeTime + " billion";
			} else if (language == 3)
			{
				dieText.text = "あなたの惑星は、 " + (int)thePlayer.theLifeTime + " 億歳で死去";
			}

			// The death text is set now; the panel and its music appear three seconds later.
			Invoke ("DiePanelTrue", 3f);

			// Inserts the run into the top three and shifts the lower entries down. With stored
			// 150, 90, 40: a lifetime of 300 writes 300, 150, 90; 120 writes 150, 120, 90; 50
			// writes 150, 90, 50. Ties don't enter, because the comparisons are strict. The record
			// texts show the new values only after Start runs on the next scene load.
			if ((int)thePlayer.theLifeTime > record1)
			{
				PlayerPrefs.SetInt ("Record1", (int)thePlayer.theLifeTime);
				PlayerPrefs.SetInt ("Record2", record1);
				PlayerPrefs.SetInt ("Record3", record2);
			} else if ((int)thePlayer.theLifeTime > record2)
			{
				PlayerPrefs.SetInt ("Record2", (int)thePlayer.theLifeTime);
				PlayerPrefs.SetInt ("Record3", record2);
			} else if ((int)thePlayer.theLifeTime > record3)
			{
				PlayerPrefs.SetInt ("Record3", (int)thePlayer.theLifeTime);
			}

			
		}
	}

	void DiePanelTrue()
	{
		dieMusic.Play ();
		diePanel.SetActive (true);
	}

	public void ReStart()
	{
		// Both buttons raise the stored counter before loading a scene, so every restart or return
		// is counted.
		ads += 1;
		PlayerPrefs.SetInt ("ADS", ads);
			
		SceneManager.LoadScene ("Space");
	}

	public void Back()
	{
		ads += 1;
		PlayerPrefs.SetInt ("ADS", ads);

		SceneManager.LoadScene ("Star");
	}

	/// <summary>
	/// Codes 1 to 4 pick the message. Any other code keeps the old text but still resets the
	/// opacity, so the previous message shows again.
	/// </summary>
	public void InforMation(int x)
	{
		if (x == 1)
		{
			if (language == 1)
			{
				inforMation.text = "找到恒星";
			} else if (language == 2)
			{
				inforMation.text = "Search for the sun";
			} else if (language == 3)
			{
				inforMation.text = "太陽を探す";
			}

		} else if (x == 2)
		{
			if (language == 1)
			{
				inforMation.text = "过热";
			} else if (language == 2)
			{
				inforMation.text = "Too hot";
			} else if (language == 3)
			{
				inforMation.text = "とても熱い";
			}
			
		} else if (x == 3)
		{
			if (language == 1)
			{
				inforMation.text = "温度不适宜";
			} else if (language == 2)
			{
				inforMation.text = "Temperature is not fit";
			} else if (language == 3)
			{
				inforMation.text = "温度は不適合";
			}
			
		} else if (x == 4)
		{
			if (language == 1)
			{
				inforMation.text = "适宜生存";
			} else if (language == 2)
			{
				inforMation.text = "Suitable for survival";
			} else if (language == 3)
			{
				inforMation.text = "生存に適し";
			}
		}
		infoAlpha = 0.7f;

	}

	/// <summary>
	/// Follows the same pattern as InforMation, with codes 1 to 3.
	/// </summary>
	public void InforMation2(int y)
	{
		if (y == 1)
		{
			if (language == 1)
			{
				inforMation2.text = "我在这儿！我在这儿！";
			} else if (language == 2)
			{
				inforMation2.text = "I'm here! I'm here!";
			} else if (language == 3)
			{
				inforMation2.text = "私はここにいて!";
			}
			
		} else if (y == 2)
		{
			if (language == 1)
			{
				inforMation2.text = "我们将变成萤火虫";
			} else if (language == 2)
			{
				inforMation2.text = "Only barbarism can beat barbarism";
			} else if (language == 3)
			{
				inforMation2.text = "これは希望です";
			}
		} else if (y == 3)
		{
			if (language == 1)
			{
				inforMation2.text = "给岁月以文明";
			} else if (language == 2)
			{
				inforMation2.text = "Give time the civilization";
			} else if (language == 3)
			{
				inforMation2.text = "文明万歳";
			}
		}
		infoAlpha2 = 0.7f;
	}
}
