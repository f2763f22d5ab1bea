/*
 * Serializable settings containers that the inspector fills for the AI racer, the player, the AI
 * chat popup, the character and wheel choices, the effects and the enemy spawning. Most of them
 * only hold values that other scripts read. EnemyData is the only one with behaviour:
 * setNextPlayer moves the next enemy appearance point further down the track.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class AI_Personality{

    /// <summary>
    /// AI_Player.Start picks one of these at random. The array needs at least one entry, because an
    /// empty array makes index 0 out of range.
    /// </summary>
    public string[] beatMeComments = new string[]{"can't catch me", "resistance is futile", "too fast, too furious"};
}

[Serializable]
public class AI_Player_Data{
	public int coinsAmount;
	/// <summary>
	/// AI_Player.boost subtracts this value times Time.deltaTime from currentBoostAmount on each
	/// call.
	/// </summary>
	public float boostDrainSpeed = 5f;
	/// <summary>
	/// This is added to the AI's currentBoostAmount for each barrel it picks up while the amount is
	/// below 100.
	/// </summary>
	public float barrelBoostIncriment = 10f;
	/// <summary>
	/// AI_Player.Start adds this to maximumForwardSpeed to get the boost speed cap, so the default
	/// values give 5 + 1 = 6.
	/// </summary>
	public float boostAmount = 1f;
	public float boostTime = 2f;
	public int AI_Difficulty = 2;
}

[Serializable]
public class AI_Ui{
	public GameObject UICanvas;
	public Text chatBoxText;
	/// <summary>
	/// This is the number of seconds before AiSpeech's scheduled disableUI hides the chat canvas.
	/// </summary>
	public float popupShowTime = 3f;
}

[Serializable]
public class WheelsSelect{
		
		public GameObject tyre_chorkor1;
		public GameObject tyre_bisap_guzzler_black;
		public GameObject tyre_bisap_guzzler_red;
	}
	public class PhraseManager{
		public AudioClip[] dieSighSounds;
		public AudioClip[] vehicleNearSounds;
		public AudioClip[] boostPhraseSounds;
		public AudioClip[] boostSounds; 
	}
	[Serializable]
	public class CharactersSelect{
		public GameObject Bobo_Character;
		public GameObject Nadia_Character;
		public GameObject Mascot_Character;
	}
	[Serializable]
	public class PlayerEffectsAndSounds{
		public ParticleSystem boomCloud;
		public AudioSource trainSound;
		public AudioSource boomCloudSound;
		public AudioSource walkingSoundSource;
		public ParticleSystem coinCollectEffect;
		public AudioSource coinSound;
		public ParticleSystem powerupEffect;
		public AudioSource powerUpSound;
		public ParticleSystem boostEffect;
		public AudioSource boostSound;
		public bool allowBarFade = true;
	}
	
	[Serializable]
	public class PlayerDataAndPowerUpData{
		public int coinsAmount;
		public GameObject boxDrop;
		public Image boostBarImage;
		public Color boostReadySpriteColor; 
		public Color normalBoostColor; 
		public float scoreMultiplier = 2f;
		public int adCounterLimit = 3;
		public float boostDrainSpeed = 5f;
		public float barrelBoostIncriment = 10f;
		public float boostAmount = 1f;
		public float boostThreshold = 90f;
		public float boostTime = 2f;
	}
	
	
	[Serializable]
	public class EnemyData{
		[HideInInspector]
		public Transform enemyRacerPosition;
		public int numberOfIncrements = 0;
		public int numberOfPlayers = 0;
		public bool meetNextPlayer = false;
		public float xRacerOffset = 1f;
		public float zRacerOffset = 1f;
		public int enemyRacerLevel = 1;
		public float nextEnemyDistance = 500f;
		public float enemyDistanceIncrement = 250f;
		public int maximumNumberOfRacers = 2;

		/// <summary>
		/// Each call raises the distance by enemyDistanceIncrement, so the defaults go 500, then
		/// 750, then 1000.
		/// </summary>
		public void setNextPlayer(){
			numberOfIncrements ++;
			nextEnemyDistance += enemyDistanceIncrement;
		}
	}
