/*
 * Runs a menu scene where the player browses, buys and selects a character and a wheel. Awake
 * turns the parallel lists on addCharacters and addWheels into characterStore and wheelStore,
 * applies unlock flags saved in PlayerPrefs, and builds both carousels. Start then shows only the
 * character camera and canvas. Each carousel keeps three spawned previews (last, current and next)
 * that the chooseNext and choosePrevious methods rotate, refreshing the name, description and
 * button states for the current entry. Purchases spend the saved coin count, then unlock and
 * select the entry, and SaveChanges writes every unlock flag back; it also runs when the object is
 * disabled or destroyed and when goToHome leaves the scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Character_select_menu : MonoBehaviour {
    /// <summary>
    /// When true, attemptPurchaseWheel and attemptPurchaseCharacter go through whatever the cash,
    /// and the cost is still subtracted.
    /// </summary>
    public bool testing;
    /// <summary>
    /// detectSwipe reads currentCustomScreen to decide which carousel a left swipe advances.
    /// </summary>
    public enum CustomScreens { characterScreen, wheelScreen }
    public Camera characterCamera;
    public Canvas characterCanvas;
    public Camera wheelCamera;
    public Canvas wheelCanvas;
    public Text currentCashText;
    /// <summary>
    /// Copy of the "coins" PlayerPrefs value; each purchase updates this field, the key and
    /// currentCashText together.
    /// </summary>
    private int currentCash;



    /// <summary>
    /// Names of the chosen wheel and character. The carousel refresh compares them with the current
    /// entry's name to show or hide the selected marker buttons.
    /// </summary>
    protected string selectedWheel;
    protected string selectedCharacter;

    public Button selectedWheelButton;
    public Button selectedCharacterButton;


    public CustomScreens currentCustomScreen;

    public AddCharacters addCharacters;
    private GameObject player;
    public Text characterName;
    public Text characterDescription;
    public Button selectCharacterButton;
    public Text selectCharacterText;
    public Button purchaseCharacterButton;
    public Text purchaseCharacterText;
    /// <summary>
    /// Filled in Awake. Its order is the browsing order, and iterant indexes into it.
    /// </summary>
    public List<Character> characterStore = new List<Character>();

    /// <summary>
    /// Index of the entry shown by nextMenuCharacter. The current entry is one before it and the
    /// last entry two before it, modulo the count. For example, after startUpMenu with 4
    /// characters, iterant is 1: entry 0 is current and entry 1 is preloaded as next.
    /// </summary>
    private int iterant;
    /// <summary>
    /// Previews wait at the back position, sit at mid while current, and move forward once passed.
    /// </summary>
    private Vector3 backCharacterPosition = new Vector3(0f, 0f, -1.5f);
    private Vector3 midCharacterPosition = new Vector3(0f, 0f, 0f);
    private Vector3 forwardCharacterPosition = new Vector3(0f, 0f, 2f);

    /// <summary>
    /// The three preview slots. Each holds a scene object this component instantiated, and it is
    /// destroyed when it drops out of the window.
    /// </summary>
    private GameObject lastMenuCharacter;
    private GameObject currentMenuCharacter;
    private GameObject nextMenuCharacter;

    private Character previousCharacter;
    private Character currentCharacter;
    private Character nextCharacter;


    public AddWheels addWheels;

    private GameObject wheel;

    public Text wheelName;
    public Text wheelDescription;
    public List<Wheel> wheelStore = new List<Wheel>();

    /// <summary>
    /// Follows the same rule as iterant: the index of the entry in nextMenuWheel, with current and
    /// last one and two entries behind.
    /// </summary>
    private int wheel_iterant;
    /// <summary>
    /// Same back, mid and forward layout as the characters, shifted 10 units along x and 0.5 up.
    /// </summary>
    private Vector3 backWheelPosition = new Vector3(10f, 0.5f, -1.5f);
    private Vector3 midWheelPosition = new Vector3(10f, 0.5f, 0f);
    private Vector3 forwardWheelPosition = new Vector3(10f, 0.5f, 2f);

    private GameObject lastMenuWheel;
    private GameObject currentMenuWheel;
    private GameObject nextMenuWheel;

    public GameObject selectWheelButton;
    public Text selectWheelText;
    public Button purchaseWheelButton;
    public Text purchaseWheelText;

    public ParticleSystem unlockPLayerEffect;
    public AudioSource unlockPlayerSounds;
    public AudioSource selectSound;
    public ParticleSystem unlockWheelEffect;
    public AudioSource unlockWheelSounds;

    private Wheel previousWheel;
    private Wheel currentWheel;
    private Wheel nextWheel;

    /// <summary>
    /// Compared against touch travel in screen pixels, because Touch.position is in pixels, so 0.1
    /// lets almost any movement count.
    /// </summary>
    private float swipeThreshold = 0.1f;
    /// <summary>
    /// All touches share these two fields, so with several fingers down the latest Began or Moved
    /// event overwrites them.
    /// </summary>
    protected Vector2 firstTouchPosition = Vector2.zero;
    protected Vector2 lastTouchPosition = Vector2.zero;

    void Awake()
    {
        // The loop count comes from character_name. Every other list on addCharacters must be at
        // least as long, with index i across the lists describing one character.
        for(int i = 0; i < addCharacters.character_name.Count; i++)
        {
            Character newCharacter = new Character();

            newCharacter.character_name = addCharacters.character_name[i];
            newCharacter.characterBio = addCharacters.characterBio[i];
            newCharacter.unlocked = addCharacters.unlocked[i];
            newCharacter.cost = addCharacters.cost[i];
            newCharacter.characterMenuPrefab = addCharacters.characterMenuPrefab[i];
            newCharacter.characterLockedMenuPrefab = addCharacters.characterLockedMenuPrefab[i];
            newCharacter.entranceSounds = addCharacters.entranceSounds[i];

            characterStore.Add(newCharacter);
        }

        for (int i = 0; i < addWheels.wheelName.Count; i++)
        {
            Wheel newWheel = new Wheel();

            newWheel.wheelName = addWheels.wheelName[i];
            newWheel.wheelStats = addWheels.wheelStats[i];
            newWheel.unlocked = addWheels.unlocked[i];
            newWheel.cost = addWheels.cost[i];
            newWheel.wheelMenuPrefab = addWheels.wheelMenuPrefab[i];
            newWheel.wheelLockedMenuPrefab = addWheels.wheelLockedMenuPrefab[i];
            newWheel.entranceSounds = addWheels.entranceSounds[i];

            wheelStore.Add(newWheel);
        }

        // The selected names are read before startUpMenu so that the first refresh shows the
        // selected marker on the right entry.
        selectedCharacter = PlayerPrefs.GetString("character");
        selectedWheel = PlayerPrefs.GetString("wheel");
        // LoadChanges has to run before startUpMenu, because the spawning code picks the locked or
        // unlocked prefab from the unlocked flag at spawn time.
        LoadChanges();
        startUpMenu();

        // GetInt returns 0 when "coins" was never saved.
        currentCash = PlayerPrefs.GetInt("coins");
        currentCashText.text = "" + currentCash;

    }

    void Start() 
    {



        // Start runs after Awake, so both carousels already exist; only the wheel camera and
        // canvas are switched off here.
        currentCustomScreen = CustomScreens.characterScreen;

        wheelCanvas.gameObject.SetActive(false);
        wheelCamera.gameObject.SetActive(false);
        characterCamera.gameObject.SetActive(true);
        characterCanvas.gameObject.SetActive(true);

        
    }

    /// <summary>
    /// Preloads the entry at iterant (0 at startup) into the next slot, then a single
    /// chooseNextCharacter call promotes it to current and preloads the following entry; the wheels
    /// follow the same steps. Both stores need at least one entry. With exactly one,
    /// chooseNextCharacter does nothing, so that preview stays at the back position and the labels
    /// are not filled.
    /// </summary>
    public void startUpMenu()
    {
        nextCharacter = characterStore[iterant];
        if(nextCharacter.unlocked == true)
        {
            
            nextMenuCharacter = Instantiate(nextCharacter.characterMenuPrefab, backCharacterPosition, Quaternion.identity);


        }
        else
        {
            nextMenuCharacter = Instantiate(nextCharacter.characterLockedMenuPrefab, backCharacterPosition, Quaternion.identity);

        }



        chooseNextCharacter();


        nextWheel = wheelStore[wheel_iterant];
        if (nextWheel.unlocked == true)
        {
            nextMenuWheel = Instantiate(nextWheel.wheelMenuPrefab, backWheelPosition, Quaternion.identity);

            
        }
        else
        {
            nextMenuWheel = Instantiate(nextWheel.wheelLockedMenuPrefab, backWheelPosition, Quaternion.identity);

        }

        chooseNextWheel();
    }

    /// <summary>
    /// Touch input is polled every frame.
    /// </summary>
    void Update()
    {

        detectSwipe();

    }
    /// <summary>
    /// OnDisable and OnDestroy both save. SaveChanges only writes the current flags, so running it
    /// twice writes the same values.
    /// </summary>
    void OnDisable()
    {
        SaveChanges();
    }

    void OnDestroy()
    {
        SaveChanges();
    }

    public void detectSwipe()
    {
        // Each touch updates the shared start and end fields, and the decision is made on its
        // Ended phase.
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                firstTouchPosition = touch.position;
                lastTouchPosition = touch.position;
            }
            if (touch.phase == TouchPhase.Moved)
            {
                lastTouchPosition = touch.position;
            }
            if (touch.phase == TouchPhase.Ended)
            {
                // firstTouchPosition holds where the touch began and lastTouchPosition its latest
                // position. A gesture counts as horizontal only when its x travel exceeds its y
                // travel.
                if ((Mathf.Abs(firstTouchPosition.x - lastTouchPosition.x) > Mathf.Abs(firstTouchPosition.y - lastTouchPosition.y)) && (Mathf.Abs(firstTouchPosition.x - lastTouchPosition.x) > swipeThreshold))
                {
                    // A positive value means the finger moved left. For example, a touch that
                    // begins at (500,300) and ends at (200,320) has x travel 300 against y travel
                    // 20, so it counts as horizontal; 500-200=300 is above 0, so the carousel
                    // advances. A rightward swipe gives a negative value and does nothing.
                    if ((firstTouchPosition.x - lastTouchPosition.x) > 0)
                    {
                        // The two checks are independent, but currentCustomScreen holds one value,
                        // so at most one carousel moves.
                        if (currentCustomScreen == CustomScreens.characterScreen)
                        {
                            chooseNextCharacter();
                        }
                        if (currentCustomScreen == CustomScreens.wheelScreen)
                        {
                            chooseNextWheel();
                        }
                    }
                }
                else if ((Mathf.Abs(firstTouchPosition.y - lastTouchPosition.y) > Mathf.Abs(firstTouchPosition.x - lastTouchPosition.x)) && (Mathf.Abs(firstTouchPosition.y - lastTouchPosition.y) > swipeThreshold))
                {
                    // Screen y grows upward, so an end point above the start makes this difference
                    // negative. Vertical swipes are only logged.
                    if ((firstTouchPosition.y - lastTouchPosition.y) < 0) 
                    {
                        Debug.Log("up swipe");
                    }
                    else if ((firstTouchPosition.y - lastTouchPosition.y) > 0)
                    {
                        Debug.Log("down swipe");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rotates the carousel forward. The last preview is destroyed, the current one becomes last
    /// with the movePast trigger, and the preloaded next one becomes current with moveIn and drives
    /// the labels and buttons. Then iterant advances and a new next preview is spawned. Every
    /// preview prefab needs an Animator, because GetComponent's result is used unchecked.
    /// </summary>
    public void chooseNextCharacter()
    {
        if (characterStore.Count > 1)
        {
            if (lastMenuCharacter != null)
            {
                // Destroying the object leaving the forward slot keeps at most three previews
                // alive.
                Destroy(lastMenuCharacter);
            }
            if (currentMenuCharacter != null)
            {
                
                lastMenuCharacter = currentMenuCharacter;
                lastMenuCharacter.transform.parent = transform;
            
                Animator anim = lastMenuCharacter.GetComponent<Animator>();
                anim.SetTrigger("movePast");
                lastMenuCharacter.transform.position = forwardCharacterPosition;
            }
            if (nextMenuCharacter != null)
            {
                // iterant has not advanced yet, so it still indexes the preview being promoted.
                currentCharacter = characterStore[iterant];
                currentMenuCharacter = nextMenuCharacter;
                currentMenuCharacter.transform.SetParent(transform);

                Animator anim = currentMenuCharacter.GetComponent<Animator>();
                anim.SetTrigger("moveIn");
                currentMenuCharacter.transform.position = midCharacterPosition;
                Debug.Log("moved In");
                characterName.text = currentCharacter.character_name; 
                characterDescription.text = currentCharacter.characterBio;
                if (currentCharacter.unlocked)
                {
                    selectCharacterButton.gameObject.SetActive(true);
                    purchaseCharacterButton.gameObject.SetActive(false);
                    // Shows the selected marker only when the entry in view is the saved choice;
                    // otherwise an active marker is hidden.
                    if (currentCharacter.character_name == selectedCharacter)
                    {
                        selectedCharacterButton.gameObject.SetActive(true);
                    }
                    else if(currentCharacter.character_name != selectedCharacter) 
                    {
                        if(selectedCharacterButton.gameObject.activeInHierarchy == true)
                        {
                            selectedCharacterButton.gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    // Locked entries show the cost and the purchase button instead of the select
                    // button.
                    purchaseCharacterText.text = "unlock C" + currentCharacter.cost;
                    purchaseCharacterButton.gameObject.SetActive(true);
                    selectCharacterButton.gameObject.SetActive(false);
                }
            }

    
            // Wraps to loop forward. With 3 characters, iterant 2 becomes 3 and then resets to 0.
            iterant++;
            if (iterant >= characterStore.Count)
            {
                iterant = 0;
            }
            Debug.Log(" " + iterant);
          
            // The new next preview is spawned at the back position and parented under this object.
            nextCharacter = characterStore[iterant];
            if (nextCharacter.unlocked == true)
            {
                nextMenuCharacter = Instantiate(nextCharacter.characterMenuPrefab, backCharacterPosition, Quaternion.identity);
            }
            else if (nextCharacter.unlocked == false)
            {
                nextMenuCharacter = Instantiate(nextCharacter.characterLockedMenuPrefab, backCharacterPosition, Quaternion.identity);
            }
            nextMenuCharacter.transform.SetParent(transform);


        }
    }

    /// <summary>
    /// Reverses the rotation. The next preview is destroyed, the current one moves back into the
    /// next slot, and the last one becomes current. The method refuses when iterant is 0, meaning
    /// entry 0 is preloaded as next, so backward browsing stops there instead of wrapping.
    /// </summary>
    public void choosePreviousCharacter()
    {
        if (characterStore.Count > 1 && iterant > 0 )
        {
            if (nextMenuCharacter != null)
            {
                Destroy(nextMenuCharacter);
            }

            if (currentMenuCharacter != null)
            {
                nextMenuCharacter = currentMenuCharacter;
                nextMenuCharacter.transform.parent = transform;

                Animator anim = nextMenuCharacter.GetComponent<Animator>();
                anim.SetTrigger("moveBack");
                nextMenuCharacter.transform.position = midCharacterPosition;
            }
            if (lastMenuCharacter != null)
            {
                // Current is two entries behind iterant before the decrement. With 4 characters
                // and iterant 3 this gives (3+4-2)%4=1; adding the count keeps the left side
                // non-negative.
                currentCharacter = characterStore[(iterant + characterStore.Count - 2) % characterStore.Count];
                currentMenuCharacter = lastMenuCharacter;
                currentMenuCharacter.transform.parent = transform;
                Animator anim = currentMenuCharacter.GetComponent<Animator>();
                anim.SetTrigger("moveBackOut");
                currentMenuCharacter.transform.position = backCharacterPosition;
               
                characterName.text = currentCharacter.character_name;
                characterDescription.text = currentCharacter.characterBio;
                if (currentCharacter.unlocked)
                {
                    selectCharacterButton.gameObject.SetActive(true);
                    purchaseCharacterButton.gameObject.SetActive(false);
                    if (currentCharacter.character_name == selectedCharacter)
                    {
                        selectedCharacterButton.gameObject.SetActive(true);
                    }
                    else if (currentCharacter.character_name != selectedCharacter)
                    {
                        if (selectedCharacterButton.gameObject.activeInHierarchy == true)
                        {
                            selectedCharacterButton.gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    purchaseCharacterText.text = "unlock C" + currentCharacter.cost;
                    purchaseCharacterButton.gameObject.SetActive(true);
                    selectCharacterButton.gameObject.SetActive(false);
                }
            }
            // After the decrement, iterant again indexes the next slot, which now holds the former
            // current preview.
            iterant--;
            if (iterant < 0)
            {
                iterant = characterStore.Count - 1;
            }
            Debug.Log(" " + iterant);

            // The new last entry is two behind the new iterant. With iterant 2 and 4 characters
            // that is entry 0, spawned at the back position.
            previousCharacter = characterStore[(iterant + characterStore.Count - 2) % characterStore.Count];
            if (previousCharacter.unlocked == true)
            {
                lastMenuCharacter = Instantiate(previousCharacter.characterMenuPrefab, backCharacterPosition, Quaternion.identity);
            }
            else if (previousCharacter.unlocked == false)
            {
                lastMenuCharacter = Instantiate(previousCharacter.characterLockedMenuPrefab, backCharacterPosition, Quaternion.identity);
            }
            lastMenuCharacter.transform.parent = transform;
        }
    }

    /// <summary>
    /// Same rotation as chooseNextCharacter, applied to the wheel slots, wheel_iterant, the wheel
    /// labels and the wheel buttons.
    /// </summary>
    public void chooseNextWheel()
    {
        if (wheelStore.Count > 1)
        {
            if (lastMenuWheel != null)
            {
                Destroy(lastMenuWheel);
            }
            if (currentMenuWheel != null)
            {

                lastMenuWheel = currentMenuWheel;
                lastMenuWheel.transform.parent = transform;

                Animator anim = lastMenuWheel.GetComponent<Animator>();
                anim.SetTrigger("movePast");
                lastMenuWheel.transform.position = forwardWheelPosition;
            }
            if (nextMenuWheel != null)
            {
                currentWheel = wheelStore[wheel_iterant];
                currentMenuWheel = nextMenuWheel;
                currentMenuWheel.transform.SetParent(transform);
              
                Animator anim = currentMenuWheel.GetComponent<Animator>();
                anim.SetTrigger("moveIn");
                currentMenuWheel.transform.position = midWheelPosition;
                Debug.Log("moved In");
                wheelName.text = currentWheel.wheelName;
                wheelDescription.text = currentWheel.wheelStats;
                if (currentWheel.unlocked)
                {
                    selectWheelButton.gameObject.SetActive(true);
                    purchaseWheelButton.gameObject.SetActive(false);
                    if (currentWheel.wheelName == selectedWheel)
                    {
                        selectedWheelButton.gameObject.SetActive(true);
                    }
                    else if (currentWheel.wheelName != selectedWheel)
                    {
                        if (selectedWheelButton.gameObject.activeInHierarchy == true)
                        {
                            selectedWheelButton.gameObject.SetActive(false);

                        }
                    }
                }
                else
                {
                    purchaseWheelText.text = "unlock C" + currentWheel.cost;
                    purchaseWheelButton.gameObject.SetActive(true);
                    selectWheelButton.gameObject.SetActive(false);
                }
            }

            wheel_iterant++;
            if (wheel_iterant >= wheelStore.Count)
            {
                wheel_iterant = 0;
            }
            Debug.Log(" " + wheel_iterant);
            nextWheel = wheelStore[wheel_iterant];
            if (nextWheel.unlocked == true)
            {
                nextMenuWheel = Instantiate(nextWheel.wheelMenuPrefab, backWheelPosition, Quaternion.identity);
            }
            else if (nextWheel.unlocked == false)
            {
                nextMenuWheel = Instantiate(nextWheel.wheelLockedMenuPrefab, backWheelPosition, Quaternion.identity);
            }
            nextMenuWheel.transform.SetParent(transform);


        }

    }

    /// <summary>
    /// Mirrors choosePreviousCharacter for wheels, with the same wheel_iterant greater than 0 guard
    /// and the same two-behind index arithmetic.
    /// </summary>
    public void choosePreviousWheel()
    {
        if (wheelStore.Count > 1 && wheel_iterant > 0)
        {
            if (nextMenuWheel != null)
            {
                Destroy(nextMenuWheel);
            }

            if (currentMenuWheel != null)
            {
                nextMenuWheel = currentMenuWheel;
                nextMenuWheel.transform.parent = transform;
                Animator anim = nextMenuWheel.GetComponent<Animator>();
                anim.SetTrigger("moveBack");
                nextMenuWheel.transform.position = midWheelPosition;
            }
            if (lastMenuWheel != null)
            {
                // Two behind wheel_iterant before it decrements. With 5 wheels and wheel_iterant 1
                // this gives (1+5-2)%5=4.
                currentWheel = wheelStore[(wheel_iterant + wheelStore.Count - 2) % wheelStore.Count];
                currentMenuWheel = lastMenuWheel;

                currentMenuWheel.transform.parent = transform;
                Animator anim = currentMenuWheel.GetComponent<Animator>();
                anim.SetTrigger("moveBackOut");
                currentMenuWheel.transform.position = backWheelPosition;
                wheelName.text = currentWheel.wheelName;
                wheelDescription.text = currentWheel.wheelStats;
                if (currentWheel.unlocked)
                {
                    selectWheelButton.gameObject.SetActive(true);
                    purchaseWheelButton.gameObject.SetActive(false);
                    if (currentWheel.wheelName == selectedWheel)
                    {
                        selectedWheelButton.gameObject.SetActive(true);
                    }
                    else if (currentWheel.wheelName != selectedWheel)
                    {
                        if (selectedWheelButton.gameObject.activeInHierarchy == true)
                        {
                            selectedWheelButton.gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    purchaseWheelText.text = "unlock C" + currentWheel.cost;
                    purchaseWheelButton.gameObject.SetActive(true);
                    selectWheelButton.gameObject.SetActive(false);
                }
            }
            wheel_iterant--;
            if (wheel_iterant < 0)
            {
                wheel_iterant = wheelStore.Count - 1;
            }
            Debug.Log(" " + wheel_iterant);

            previousWheel = wheelStore[(wheel_iterant + wheelStore.Count - 2) % wheelStore.Count];

            if (previousWheel.unlocked == true)
            {
                lastMenuWheel = Instantiate(previousWheel.wheelMenuPrefab, backWheelPosition, Quaternion.identity);
            }
            else if (previousWheel.unlocked == false)
            {
                lastMenuWheel = Instantiate(previousWheel.wheelLockedMenuPrefab, backWheelPosition, Quaternion.identity);
            }
            lastMenuWheel.transform.parent = transform;
        }
    }

    /// <summary>
    /// Switching currentCustomScreen here is what makes later swipes drive the wheel carousel.
    /// </summary>
    public void showWheelsSelectMenu()
    {
        currentCustomScreen = CustomScreens.wheelScreen;
        wheelCanvas.gameObject.SetActive(true);
        wheelCamera.gameObject.SetActive(true);
        characterCamera.gameObject.SetActive(false);
        characterCanvas.gameObject.SetActive(false);

    }

    /// <summary>
    /// Restores the same view Start sets, so swipes drive the character carousel again.
    /// </summary>
    public void showCharacterSelectMenu()
    {
        currentCustomScreen = CustomScreens.characterScreen;
        wheelCanvas.gameObject.SetActive(false);
        wheelCamera.gameObject.SetActive(false);
        characterCamera.gameObject.SetActive(true);
        characterCanvas.gameObject.SetActive(true);
    }

    /// <summary>
    /// Cash must be strictly greater than the cost. With 100 coins a 100-cost wheel is refused,
    /// while 101 coins buys it and leaves 1.
    /// </summary>
    public void attemptPurchaseWheel()
    {
        if (currentCash > currentWheel.cost || testing)
        {
            currentWheel.unlocked = true;
            // These calls change the active state of the objects stored in currentWheel's prefab
            // fields, not of the spawned preview.
            currentWheel.wheelLockedMenuPrefab.SetActive(false);
            currentWheel.wheelMenuPrefab.gameObject.SetActive(true);
            purchaseWheelButton.gameObject.SetActive(false);
            selectWheelButton.gameObject.SetActive(true);
            unlockWheelEffect.Play();
            unlockWheelSounds.Play();
            // The locked preview is swapped for an unlocked one. The replacement spawns at this
            // object's own position and is not parented.
            Destroy(currentMenuWheel);
            currentMenuWheel = Instantiate(currentWheel.wheelMenuPrefab, transform.position, Quaternion.identity);

            currentCash -= currentWheel.cost;
            currentCashText.text = "" + currentCash;
            // Coins are written straight away, and the unlock flags follow through SaveChanges
            // after the selection.
            PlayerPrefs.SetInt("coins", currentCash);
            // unlocked is already true at this point, so the selection check passes and the new
            // wheel becomes the chosen one.
            attemptSelectWheel();
            SaveChanges();

        }
    }

    public void attemptSelectWheel()
    {
        // Only an unlocked wheel can become the saved choice.
        if (currentWheel.unlocked == true)
        {
            PlayerPrefs.SetString("wheel", currentWheel.wheelName);
            selectedWheel = currentWheel.wheelName;
            selectedWheelButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Same rule as attemptPurchaseWheel: strictly more cash than the cost, or testing, then
    /// unlock, swap the preview, charge, select and save.
    /// </summary>
    public void attemptPurchaseCharacter()
    {
        if (currentCash > currentCharacter.cost || testing)
        {
            currentCharacter.unlocked = true;
            purchaseCharacterButton.gameObject.SetActive(false);
            selectCharacterButton.gameObject.SetActive(true);
            Destroy(currentMenuCharacter);
            currentMenuCharacter = Instantiate(currentCharacter.characterMenuPrefab, transform.position, Quaternion.identity);
            unlockPLayerEffect.Play();
            unlockPlayerSounds.Play();
            currentCash -= currentCharacter.cost;
            currentCashText.text = "" + currentCash;
            PlayerPrefs.SetInt("coins", currentCash);
            attemptSelectCharacter();
            SaveChanges();
        }
    }

    /// <summary>
    /// Has no unlocked check. The carousel methods and attemptPurchaseCharacter activate the select
    /// button only once the entry is unlocked.
    /// </summary>
    public void attemptSelectCharacter()
    {
        PlayerPrefs.SetString("character", currentCharacter.character_name);
        selectedCharacter = currentCharacter.character_name;
        selectedCharacterButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Saves before loading scene build index 1.
    /// </summary>
    public void goToHome()
    {
        SaveChanges();
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Each entry is stored under its name followed by "unlocked", with the value 1 or 0.
    /// Characters and wheels share this key space, so any entries with the same name share one key
    /// and the last write wins.
    /// </summary>
    public void SaveChanges()
    {
        for (int i = 0; i < characterStore.Count; i++)
        {
            if (characterStore[i].unlocked == true)
            {
                PlayerPrefs.SetInt(characterStore[i].character_name + "unlocked", 1);
            }
            else if(characterStore[i].unlocked == false)
            {
                PlayerPrefs.SetInt(characterStore[i].character_name + "unlocked", 0);
            }

            
        }
        // Wheels use the same key scheme, run after the characters.
        for (int i = 0; i < wheelStore.Count; i++)
        {
            if (wheelStore[i].unlocked == true)
            {
                PlayerPrefs.SetInt(wheelStore[i].wheelName + "unlocked", 1);
            }
            else if (wheelStore[i].unlocked == false)
            {
                PlayerPrefs.SetInt(wheelStore[i].wheelName + "unlocked", 0);
            }


        }



    }

    /// <summary>
    /// Reads the flags SaveChanges wrote and changes only the unlocked field of each entry.
    /// </summary>
    public void LoadChanges()
    {
        for (int i = 0; i < characterStore.Count; i++)
        {
            // Only a saved 0 locks an item, so one without a saved entry keeps the unlocked flag
            // addCharacters gave it.
            if (characterStore != null && PlayerPrefs.GetInt(characterStore[i].character_name + "unlocked") == 1)
            {

                characterStore[i].unlocked = true;
            }
           
            
            else if(characterStore != null && PlayerPrefs.GetInt(characterStore[i].character_name + "unlocked", 1) == 0)
            {

                // Reached only for a key saved as 0. For a missing key, the first GetInt returns 0
                // rather than 1 and GetInt(key, 1) returns 1 rather than 0, so the flag stays as
                // built.
                characterStore[i].unlocked = false;
            }
        }

        // Applies the same two-branch rule to wheels, so a wheel with no saved key keeps the flag
        // from addWheels.
        for (int i = 0; i < wheelStore.Count; i++)
        {
            if ( wheelStore != null && PlayerPrefs.GetInt(wheelStore[i].wheelName + "unlocked") == 1)
            {

                wheelStore[i].unlocked = true;
            }


            else if (wheelStore != null && PlayerPrefs.GetInt(wheelStore[i].wheelName + "unlocked", 1) == 0)
            {

                wheelStore[i].unlocked = false;
            }
        }

    }

}
