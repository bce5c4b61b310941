/*
 * A timed find-the-chair game. On start it copies the inspector arrays of chair objects, sprites
 * and info panels into lists that stay aligned by index with a list of caption strings. It then
 * tags one random chair and its direct children "target" and shows that chair's picture and
 * caption. Each frame Update counts down from 180 seconds and draws the clock; at zero it shows
 * the game-over panel, plays the game-over clip and freezes time. When this object's trigger
 * touches a "target" collider, OnTriggerEnter adds points and seconds, retires that chair from the
 * lists, shows its info panel briefly and picks the next target; finding the last chair loads the
 * MainMenu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChairHuntGame : MonoBehaviour
{
    public Text text;
    /// <summary>
    /// Points scored so far, raised by 10 per find and shown in both Score and FinalScore.
    /// </summary>
    int count;
    public Text Score;
    /// <summary>
    /// Fetched from this same GameObject in Start; it plays its own clip on each find, and at game
    /// over its clip is replaced with GameOver.
    /// </summary>
    AudioSource OnFindChair;
    public Image Chair_Sprite;
    /// <summary>
    /// Chairs, Chair_Images, Chair_Info and the captions must be in the same order, because one
    /// index selects the same chair in all four.
    /// </summary>
    public GameObject [] Chairs;
    public Sprite[] Chair_Images;
    public GameObject[] Chair_Info;
    /// <summary>
    /// Index of the current target in the shrinking lists; after the first removal it no longer
    /// matches positions in the inspector arrays.
    /// </summary>
    int randomindex;
    /// <summary>
    /// One caption per chair, three newline-separated lines of name, designer and year, shown in
    /// text.
    /// </summary>
    List<string> Chair_Names = new List<string>();
    List<GameObject> Targets = new List<GameObject>();
    List<GameObject> ChairsInfo = new List<GameObject>();
    List<Sprite> Chair_Spr = new List<Sprite>();
    GameObject randomChair;
    GameObject current_Info;
    GameObject FoundChair;
    /// <summary>
    /// Seconds left. It starts at 180 (3:00) and gains 10 per find.
    /// </summary>
    float timer=180.0f;
    public Text Timer;
    public Text Gameover;
    public Text FinalScore;
    public GameObject GameOverPanel;
    /// <summary>
    /// Stays 0 while the game runs and becomes 1 once the game-over block has run, so that block
    /// runs a single time and the clock stops redrawing.
    /// </summary>
    int once=0;
    public AudioClip GameOver;
    public GameObject TimeL;


    /// <summary>
    /// Captions are positional, so their order must match the Chairs array; an identical caption at
    /// two positions still belongs to two separate chairs.
    /// </summary>
    void StringListInitialise()
    {
        //Chair 1
        Chair_Names.Add("CHAIR 66" + '\n'+ "Alvar Aalto"+'\n'+"1934");
        //Chair 2
        Chair_Names.Add("DIAMOND CHAIR"+'\n'+"Harry Betroia"+'\n'+"1952");
        //Chair 3
        Chair_Names.Add("WASSILY CHAIR"+'\n'+"Marcel Breuer"+'\n'+"1925-26");
        //Chair 4
        Chair_Names.Add("LARKIN ADMINISTRATOR CHAIR"+'\n'+"Frank Lloyd Wright"+'\n'+"1904");
        //Chair 5
        Chair_Names.Add("GOLEM CHAIR"+'\n'+"Vico Magistretti"+'\n'+"1969");       
        //Chair 6
        Chair_Names.Add("MISS BLANCHE CHAIR" + '\n' + "SHIRO KURAMATA" + '\n' + "1988");
        //Chair 7
        Chair_Names.Add("WINGBACK CHAIR" + '\n' + "Tom Dixon" + '\n' + "2015");
        //Chair 8
        Chair_Names.Add("STRAP CHAIR" + '\n' + "Le Corbusier" + '\n' + "1928");
        //Chair 9
        Chair_Names.Add("ZIG-ZAG CHAIR" + '\n' + "Gerrit Thomas Rietveld" + '\n' + "1934");
        //Chair 10
        Chair_Names.Add("CHAISE LOUNGE CHAIR" + '\n' + "Le Corbusier" + '\n' + "1928");
        //Chair 11
        Chair_Names.Add("CHAISE LOUNGE CHAIR" + '\n' + "Le Corbusier" + '\n' + "1928");
        //Chair 12
        Chair_Names.Add("LOUNGE CHAIR" + '\n' + "Charles and Ray Eames" + '\n' + "1956");
        //Chair 13
        Chair_Names.Add("EXECUTIVE SIDE CHAIR" + '\n' + "Eero Saarinen" + '\n' + "1957");
        //Chair 14
        Chair_Names.Add("TULIP CHAIR" + '\n' + "Eero Saarinen" + '\n' + "1955-56");
        //Chair 15
        Chair_Names.Add("BIBENDUM CHAIR" + '\n' + "Eileen Gray" + '\n' + "1926");
        //Chair 16
        Chair_Names.Add("FAN CHAIR" + '\n' + "Tom Dixon" + '\n' + "2011");
        //Chair 17
        Chair_Names.Add("CONTOUR LOUNGE CHAIR" + '\n' + "Frank Gehry" + '\n' + "1982");
        //Chair 18
        Chair_Names.Add("BLUE ZIG-ZAG CHAIR" + '\n' + "Gerrit Thomas Rietveld" + '\n' + "1934");
        //Chair 19
        Chair_Names.Add("BROWN ZIG-ZAG CHAIR" + '\n' + "Gerrit Thomas Rietveld" + '\n' + "1934");
        //Chair 20      
        Chair_Names.Add("GREEN ZIG-ZAG CHAIR" + '\n' + "Gerrit Thomas Rietveld" + '\n' + "1934");
        //Chair 21
        Chair_Names.Add("RED ZIG-ZAG CHAIR" + '\n' + "Gerrit Thomas Rietveld" + '\n' + "1934");
        //Chair 22
        Chair_Names.Add("POWER PLAY LOUNGE CHAIR" + '\n' + "Frank Gehry" + '\n' + "1992");
        //Chair 23
        Chair_Names.Add("COCONUT CHAIR" + '\n' + "George Nelson" + '\n' + "1955");
        //Chair 24
        Chair_Names.Add("SERIES 3300TM" + '\n' + "FRITZ HANSEN" + '\n' + "1934");
        //Chair 25
        Chair_Names.Add("EGG CHAIR" + '\n' + "FRITZ HANSEN" + '\n' + "1958");
        //Chair 26
        Chair_Names.Add("OXFORD TM" + '\n' + "FRITZ HANSEN" + '\n' + "1934");
        //Chair 27
        Chair_Names.Add("CHINA CHAIR" + '\n' + "FRITZ HANSEN" + '\n' + "1944");
        //Chair 28
        Chair_Names.Add("SWANG CHAIR" + '\n' + "FRITZ HANSEN" + '\n' + "1958");
        //Chair 29
        Chair_Names.Add("PK22 CHAIR" + '\n' + "FRITZ HANSEN" + '\n' + "1956");
        //Chair 30
        Chair_Names.Add("MOLDED PLASTIC ARMCHAIR ROCKER BASE" + '\n' + "Charles and Ray Eames" + '\n' + "1948");
        //Chair 31
        Chair_Names.Add("DSW CHAIR" + '\n' + "Charles and Ray Eames" + '\n' + "1948");
        //Chair 32
        Chair_Names.Add("HAUS KOLLER CHAIR" + '\n' + "Josef Hoffmann" + '\n' + "1911");
        //Chair 33
        Chair_Names.Add("SITZMASCHINE CHAIR" + '\n' + " Josef Hoffmann" + '\n' + "1905");
        //Chair 34
        Chair_Names.Add("LAZY 05 CHAIR" + '\n' + "Patricia Urquiola" + '\n' + "2005");
        //Chair 35
        Chair_Names.Add("MAFALDA CHAIR" + '\n' + "Patricia Urquiola" + '\n' + "2013");
        //Chair 36
        Chair_Names.Add("SWIVEL CHAIR" + '\n' + "Le Corbusier" + '\n' + "1928");
        //Chair 37
        Chair_Names.Add("GRAND COMFORD CLUB CHAIR" + '\n' + "le corbusier" + '\n' + "1928");
        //Chair 38
        Chair_Names.Add("B 32 CHAIR" + '\n' + "Marcel Breuer" + '\n' + "1928");
        //Chair 39
        Chair_Names.Add("BARCELONA CHAIR" + '\n' + "Ludwig Mies van der Rohe" + '\n' + "1929");
        //Chair 40
        Chair_Names.Add("MR CHAIR" + '\n' + "Ludwig Mies van der Rohe" + '\n' + "1931");
        //Chair 41
        Chair_Names.Add("MR CHASE (LOUNGE) CHAIR" + '\n' + "Ludwig Mies van der Rohe" + '\n' + "1927");
        //Chair 42
        Chair_Names.Add("MR SIDE CHAIR" + '\n' + "Ludwig Mies van der Rohe" + '\n' + "1931");
        //Chair 43
        Chair_Names.Add("Orange Slice CHAIR" + '\n' + "Pierre Paulin" + '\n' + "1960");
        //Chair 44
        Chair_Names.Add("TONGUE CHAIR" + '\n' + "Pierre Paulin" + '\n' + "1967");
        //Chair 45
        Chair_Names.Add("BOYTON 1 ARM CHAIR" + '\n' + "Frank Lloyd Wright" + '\n' + "1907");
        //Chair 46
        Chair_Names.Add("BOYTON 2 ARM CHAIR" + '\n' + "Frank Lloyd Wright" + '\n' + "1907");
        //Chair 47
        Chair_Names.Add("RED AND BLUE CHAIR" + '\n' + "Gerrit Thomas Rietveld" + '\n' + "1917");
        //Chair 48
        Chair_Names.Add("ROSE CHAIR" + '\n' + "Masanori Umeda" + '\n' + "1990");
        //Chair 49 
        Chair_Names.Add("EXECUTIVE SIDE CHAIR" + '\n' + "Eero Saarinen" + '\n' + "1957");
        //Chair 50
        Chair_Names.Add("TULIP ARMCHAIR" + '\n' + "Eero Saarinen" + '\n' + "1955-56");
        //Chair 51
        Chair_Names.Add("GLASS CHAIR" + '\n' + "SHIRO KURAMATA" + '\n' + "1976");
        //Chair 52
        Chair_Names.Add("SLAB CHAIR" + '\n' + "Tom Dixon" + '\n' + "2008");
        //Chair 53
        Chair_Names.Add("DAR CHAIR" + '\n' + "Charles and Ray Eames" + '\n' + "1948");
        //Chair 54
        Chair_Names.Add("WASSILY CHAIR" + '\n' + "Marcel Breuer" + '\n' + "1925-26");
        //Chair 55
        Chair_Names.Add("WIGGLE SIDE CHAIR" + '\n' + "Frank GehrY" + '\n' + "1972");
    }

    void Start()
    {
        // The captions must exist before the first target's caption is read below.
        StringListInitialise();
        Score.text = "Score: 0";
        count = 0;
        OnFindChair = GetComponent<AudioSource>();
        // Copied into lists so found chairs can be removed at runtime without touching the
        // inspector arrays.
        foreach (GameObject target in Chairs)
        {
            Targets.Add(target);
        }
        foreach (Sprite img in Chair_Images)
        {
            Chair_Spr.Add(img);
        }

        foreach(GameObject info in Chair_Info)
        {
            ChairsInfo.Add(info);
        }

        // Random.Range with integers excludes the maximum, giving 0 to Count-1; at least one chair
        // is required for the indexing below.
        randomindex = Random.Range(0, Targets.Count);
        
        randomChair = Targets[randomindex];
        Chair_Sprite.sprite = Chair_Spr[randomindex];
        text.text = Chair_Names[randomindex];
        // Only the parent and its immediate children are tagged, because iterating a Transform
        // visits direct children only, so a collider on a grandchild would not count as a hit.
        randomChair.tag = "target";
        foreach(Transform child in randomChair.transform)
        {
            child.tag = "target";
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Time.deltaTime is scaled time, so once StopTime sets timeScale to 0 the countdown stops
        // moving.
        timer -= Time.deltaTime;

        if(timer <= 0 && once == 0)
        {
            Debug.Log("Boom!");
            Gameover.text = "Game Over";
            FinalScore.text = "Score: " + count.ToString();
            GameOverPanel.SetActive(true);
            once = 1;
            TimeL.SetActive(false);
            // Freezing time also halts scaled waits, such as the panel-hiding coroutine's
            // five-second delay.
            StopTime();
            OnFindChair.clip = GameOver;
            OnFindChair.Play();
            TimeL.SetActive(false);
        }

        else if (once == 0)
        {
            // FloorToInt returns an int that is stored as a float; for example, 125.7 seconds
            // gives minutes 2 and seconds floor(5.7) = 5, so the clock reads "2:05".
            float minutes = Mathf.FloorToInt(timer / 60);
            float seconds = Mathf.FloorToInt(timer - minutes * 60);
            Timer.text = minutes + ":" + seconds.ToString("00");
        }

        if(once == 0)
        {
            // Shown only while ten or fewer seconds remain; a find at 8 seconds raises the timer
            // to 18, which hides it again.
            TimeL.SetActive(timer <= 10);
        }
    }

    void StopTime()
    {
        Time.timeScale = 0;
    }

    /// <summary>
    /// Hides the given panel after five seconds of scaled time; each find starts its own routine
    /// with its own panel.
    /// </summary>
    IEnumerator DeActivationRoutine(GameObject info)
    {
        yield return new WaitForSeconds(5);
        info.SetActive(false);
    }

    private void OnTriggerEnter(Collider other)
    {
        // Only the current chair and its direct children carry this tag; chairs already found are
        // retagged "used" and no longer score.
        if(other.gameObject.tag == "target")
        {
            // Each find adds 10 points, so three finds give "Score: 30", and it adds ten seconds
            // to the clock.
            count = count + 10;
            Score.text = "Score: " + count.ToString();
            timer = timer + 10;
            randomChair.tag = "used";
            foreach (Transform child in randomChair.transform)
            {
                child.tag = "used";
            }
            // The same index is removed from each list so that the lists stay aligned; ChairsInfo
            // is trimmed later, after its panel has been read.
            Targets.RemoveAt(randomindex);
            Chair_Spr.RemoveAt(randomindex);
            Chair_Names.RemoveAt(randomindex);
            // After the last chair is found the main menu loads immediately, so no new target is
            // picked.
            if (Targets.Count == 0)
            {
                SceneManager.LoadScene("MainMenu");
                return;
            }
            ChairsInfo[randomindex].SetActive(true);
            // The panel is kept here before its list entry is removed, and handed to the coroutine
            // that hides it, so a later find cannot change which panel it hides.
            current_Info = ChairsInfo[randomindex];
            
            StartCoroutine(DeActivationRoutine(current_Info));
            ChairsInfo.RemoveAt(randomindex);
            // The index is drawn again from the shortened list; with five chairs left it falls
            // between 0 and 4.
            randomindex = Random.Range(0, Targets.Count);
            Chair_Sprite.sprite = Chair_Spr[randomindex];
            randomChair = Targets[randomindex];
            text.text = Chair_Names[randomindex];
            randomChair.tag = "target";
            foreach(Transform child in randomChair.transform)
            {
                child.tag = "target";
            }
            // Plays the AudioSource's current clip, which is the find sound until game over
            // replaces it.
            OnFindChair.Play();
        }
    }
}
