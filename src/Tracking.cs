/*
 * Turns this object toward the current checkpoint every frame. Update first calls check, which
 * reads the "level" value saved by LevelSelection and finds the matching LevelN object by name.
 * check sets target to the first of that object's checkpoints that is still active, and then
 * LookAt turns this transform toward it. Because the lowest active index wins, the checkpoints are
 * followed in array order as they are switched off. If no checkpoint is active, or "level" is
 * outside 1–10, target keeps its previous value.
 */
using UnityEngine;

public class Tracking : MonoBehaviour
{
    /// <summary>
    /// Holds any inspector value until check assigns one. It must be non-null the first time Update
    /// calls LookAt, unless check finds an active checkpoint in that same frame.
    /// </summary>
    public Transform target;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // check runs before LookAt so the turn uses the checkpoint chosen this frame, not the one
        // from the previous frame.
        check();
        // target is already a Transform, so target.transform is the same object. LookAt turns the
        // forward axis toward that object's position.
        transform.LookAt(target.transform);
    }

    /// <summary>
    /// Every test repeats GameObject.Find and GetComponent. The scene must therefore hold an object
    /// named exactly "Level1" … "Level10" carrying the matching LevelN component. Its checkpoints
    /// array must also reach every index the block tests, or indexing past its end throws. The
    /// blocks are separate ifs, but only the one equal to the saved level runs.
    /// </summary>
    void check()
    {
        //level 1
        if (PlayerPrefs.GetInt("level") == 1)
        {
            if (GameObject.Find("Level1").GetComponent<Level1>().checkpoints[0].activeSelf == true)
            {
                // Level 1 tests three checkpoints, indices 0–2. Example: with [0] inactive and [1]
                // and [2] active, the first test fails and target becomes checkpoints[1]. Index
                // [2] is only picked once [1] is switched off too.
                target = GameObject.Find("Level1").GetComponent<Level1>().checkpoints[0].transform;
            }
            else if (GameObject.Find("Level1").GetComponent<Level1>().checkpoints[1].activeSelf == true)
            {
                target = GameObject.Find("Level1").GetComponent<Level1>().checkpoints[1].transform;
            }
            else if (GameObject.Find("Level1").GetComponent<Level1>().checkpoints[2].activeSelf == true)
            {
                target = GameObject.Find("Level1").GetComponent<Level1>().checkpoints[2].transform;
            }
        }

        //level 2
        if (PlayerPrefs.GetInt("level") == 2)
        {
            if (GameObject.Find("Level2").GetComponent<Level2>().checkpoints[0].activeSelf == true)
            {
                // Level 2 tests four entries, indices 0–3. If all four are inactive, no branch
                // assigns and the object keeps facing the last target.
                target = GameObject.Find("Level2").GetComponent<Level2>().checkpoints[0].transform;
            }
            else if (GameObject.Find("Level2").GetComponent<Level2>().checkpoints[1].activeSelf == true)
            {
                target = GameObject.Find("Level2").GetComponent<Level2>().checkpoints[1].transform;
            }
            else if (GameObject.Find("Level2").GetComponent<Level2>().checkpoints[2].activeSelf == true)
            {
                target = GameObject.Find("Level2").GetComponent<Level2>().checkpoints[2].transform;
            }
            else if (GameObject.Find("Level2").GetComponent<Level2>().checkpoints[3].activeSelf == true)
            {
                target = GameObject.Find("Level2").GetComponent<Level2>().checkpoints[3].transform;
            }
        }

        //level 3
        if (PlayerPrefs.GetInt("level") == 3)
        {
            if (GameObject.Find("Level3").GetComponent<Level3>().checkpoints[0].activeSelf == true)
            {
                // Level 3 tests five entries, indices 0–4, lowest active index first.
                target = GameObject.Find("Level3").GetComponent<Level3>().checkpoints[0].transform;
            }
            else if (GameObject.Find("Level3").GetComponent<Level3>().checkpoints[1].activeSelf == true)
            {
                target = GameObject.Find("Level3").GetComponent<Level3>().checkpoints[1].transform;
            }
            else if (GameObject.Find("Level3").GetComponent<Level3>().checkpoints[2].activeSelf == true)
            {
                target = GameObject.Find("Level3").GetComponent<Level3>().checkpoints[2].transform;
            }
            else if (GameObject.Find("Level3").GetComponent<Level3>().checkpoints[3].activeSelf == true)
            {
                target = GameObject.Find("Level3").GetComponent<Level3>().checkpoints[3].transform;
            }
            else if (GameObject.Find("Level3").GetComponent<Level3>().checkpoints[4].activeSelf == true)
            {
                target = GameObject.Find("Level3").GetComponent<Level3>().checkpoints[4].transform;
            }
        }

        //Level 4
        if (PlayerPrefs.GetInt("level") == 4)
        {
            
            if (GameObject.Find("Level4").GetComponent<Level4>().checkpoints[0].activeSelf == true)
            {
                // Level 4 tests six entries, indices 0–5. In the else-if chain an earlier active
                // checkpoint hides every later one: with [0] and [5] both active, target is [0].
                target = GameObject.Find("Level4").GetComponent<Level4>().checkpoints[0].transform;
            }
            else if (GameObject.Find("Level4").GetComponent<Level4>().checkpoints[1].activeSelf == true)
            {
                target = GameObject.Find("Level4").GetComponent<Level4>().checkpoints[1].transform;
            }
            else if (GameObject.Find("Level4").GetComponent<Level4>().checkpoints[2].activeSelf == true)
            {
                target = GameObject.Find("Level4").GetComponent<Level4>().checkpoints[2].transform;
            }
            else if (GameObject.Find("Level4").GetComponent<Level4>().checkpoints[3].activeSelf == true)
            {
                target = GameObject.Find("Level4").GetComponent<Level4>().checkpoints[3].transform;
            }
            else if (GameObject.Find("Level4").GetComponent<Level4>().checkpoints[4].activeSelf == true)
            {
                target = GameObject.Find("Level4").GetComponent<Level4>().checkpoints[4].transform;
            }
            else if (GameObject.Find("Level4").GetComponent<Level4>().checkpoints[5].activeSelf == true)
            {
                target = GameObject.Find("Level4").GetComponent<Level4>().checkpoints[5].transform;
            }
        }

        //level 5
        if (PlayerPrefs.GetInt("level") == 5)
        {
            if (GameObject.Find("Level5").GetComponent<Level5>().checkpoints[0].activeSelf == true)
            {
                // Levels 5 to 9 use the same six-entry chain, indices 0–5, each against its own
                // LevelN object and component type.
                target = GameObject.Find("Level5").GetComponent<Level5>().checkpoints[0].transform;
            }
            else if (GameObject.Find("Level5").GetComponent<Level5>().checkpoints[1].activeSelf == true)
            {
                target = GameObject.Find("Level5").GetComponent<Level5>().checkpoints[1].transform;
            }
            else if (GameObject.Find("Level5").GetComponent<Level5>().checkpoints[2].activeSelf == true)
            {
                target = GameObject.Find("Level5").GetComponent<Level5>().checkpoints[2].transform;
            }
            else if (GameObject.Find("Level5").GetComponent<Level5>().checkpoints[3].activeSelf == true)
            {
                target = GameObject.Find("Level5").GetComponent<Level5>().checkpoints[3].transform;
            }
            else if (GameObject.Find("Level5").GetComponent<Level5>().checkpoints[4].activeSelf == true)
            {
                target = GameObject.Find("Level5").GetComponent<Level5>().checkpoints[4].transform;
            }
            else if (GameObject.Find("Level5").GetComponent<Level5>().checkpoints[5].activeSelf == true)
            {
                target = GameObject.Find("Level5").GetComponent<Level5>().checkpoints[5].transform;
            }
        }

        //level 6
        if (PlayerPrefs.GetInt("level") == 6)
        {
            if (GameObject.Find("Level6").GetComponent<Level6>().checkpoints[0].activeSelf == true)
            {
                // Level 6 needs a checkpoints array of at least six entries once the chain reaches
                // index 5, that is, when [0] to [4] are all inactive.
                target = GameObject.Find("Level6").GetComponent<Level6>().checkpoints[0].transform;
            }
            else if (GameObject.Find("Level6").GetComponent<Level6>().checkpoints[1].activeSelf == true)
            {
                target = GameObject.Find("Level6").GetComponent<Level6>().checkpoints[1].transform;
            }
            else if (GameObject.Find("Level6").GetComponent<Level6>().checkpoints[2].activeSelf == true)
            {
                target = GameObject.Find("Level6").GetComponent<Level6>().checkpoints[2].transform;
            }
            else if (GameObject.Find("Level6").GetComponent<Level6>().checkpoints[3].activeSelf == true)
            {
                target = GameObject.Find("Level6").GetComponent<Level6>().checkpoints[3].transform;
            }
            else if (GameObject.Find("Level6").GetComponent<Level6>().checkpoints[4].activeSelf == true)
            {
                target = GameObject.Find("Level6").GetComponent<Level6>().checkpoints[4].transform;
            }
            else if (GameObject.Find("Level6").GetComponent<Level6>().checkpoints[5].activeSelf == true)
            {
                target = GameObject.Find("Level6").GetComponent<Level6>().checkpoints[5].transform;
            }
        }

        //level 7
        if (PlayerPrefs.GetInt("level") == 7)
        {
            if (GameObject.Find("Level7").GetComponent<Level7>().checkpoints[0].activeSelf == true)
            {
                // Level 7: once only checkpoints[5] remains active, the object faces it until it
                // too is switched off.
                target = GameObject.Find("Level7").GetComponent<Level7>().checkpoints[0].transform;
            }
            else if (GameObject.Find("Level7").GetComponent<Level7>().checkpoints[1].activeSelf == true)
            {
                target = GameObject.Find("Level7").GetComponent<Level7>().checkpoints[1].transform;
            }
            else if (GameObject.Find("Level7").GetComponent<Level7>().checkpoints[2].activeSelf == true)
            {
                target = GameObject.Find("Level7").GetComponent<Level7>().checkpoints[2].transform;
            }
            else if (GameObject.Find("Level7").GetComponent<Level7>().checkpoints[3].activeSelf == true)
            {
                target = GameObject.Find("Level7").GetComponent<Level7>().checkpoints[3].transform;
            }
            else if (GameObject.Find("Level7").GetComponent<Level7>().checkpoints[4].activeSelf == true)
            {
                target = GameObject.Find("Level7").GetComponent<Level7>().checkpoints[4].transform;
            }
            else if (GameObject.Find("Level7").GetComponent<Level7>().checkpoints[5].activeSelf == true)
            {
                target = GameObject.Find("Level7").GetComponent<Level7>().checkpoints[5].transform;
            }
        }

        //level 8
        if (PlayerPrefs.GetInt("level") == 8)
        {
            if (GameObject.Find("Level8").GetComponent<Level8>().checkpoints[0].activeSelf == true)
            {
                // Level 8 follows the same order: for example, with [0] and [1] inactive and [2]
                // active, target becomes checkpoints[2].
                target = GameObject.Find("Level8").GetComponent<Level8>().checkpoints[0].transform;
            }
            else if (GameObject.Find("Level8").GetComponent<Level8>().checkpoints[1].activeSelf == true)
            {
                target = GameObject.Find("Level8").GetComponent<Level8>().checkpoints[1].transform;
            }
            else if (GameObject.Find("Level8").GetComponent<Level8>().checkpoints[2].activeSelf == true)
            {
                target = GameObject.Find("Level8").GetComponent<Level8>().checkpoints[2].transform;
            }
            else if (GameObject.Find("Level8").GetComponent<Level8>().checkpoints[3].activeSelf == true)
            {
                target = GameObject.Find("Level8").GetComponent<Level8>().checkpoints[3].transform;
            }
            else if (GameObject.Find("Level8").GetComponent<Level8>().checkpoints[4].activeSelf == true)
            {
                target = GameObject.Find("Level8").GetComponent<Level8>().checkpoints[4].transform;
            }
            else if (GameObject.Find("Level8").GetComponent<Level8>().checkpoints[5].activeSelf == true)
            {
                target = GameObject.Find("Level8").GetComponent<Level8>().checkpoints[5].transform;
            }
        }

        //level 9
        if (PlayerPrefs.GetInt("level") == 9)
        {
            if (GameObject.Find("Level9").GetComponent<Level9>().checkpoints[0].activeSelf == true)
            {
                // Level 9 reads the same six indices from the Level9 component.
                target = GameObject.Find("Level9").GetComponent<Level9>().checkpoints[0].transform;
            }
            else if (GameObject.Find("Level9").GetComponent<Level9>().checkpoints[1].activeSelf == true)
            {
                target = GameObject.Find("Level9").GetComponent<Level9>().checkpoints[1].transform;
            }
            else if (GameObject.Find("Level9").GetComponent<Level9>().checkpoints[2].activeSelf == true)
            {
                target = GameObject.Find("Level9").GetComponent<Level9>().checkpoints[2].transform;
            }
            else if (GameObject.Find("Level9").GetComponent<Level9>().checkpoints[3].activeSelf == true)
            {
                target = GameObject.Find("Level9").GetComponent<Level9>().checkpoints[3].transform;
            }
            else if (GameObject.Find("Level9").GetComponent<Level9>().checkpoints[4].activeSelf == true)
            {
                target = GameObject.Find("Level9").GetComponent<Level9>().checkpoints[4].transform;
            }
            else if (GameObject.Find("Level9").GetComponent<Level9>().checkpoints[5].activeSelf == true)
            {
                target = GameObject.Find("Level9").GetComponent<Level9>().checkpoints[5].transform;
            }
        }

        //level 10
        if (PlayerPrefs.GetInt("level") == 10)
        {
            if (GameObject.Find("Level10").GetComponent<Level10>().checkpoints[0].activeSelf == true)
            {
                // Level 10 is the longest chain, with seven entries, indices 0–6. Once
                // checkpoints[6] is the only one still active, target moves to it.
                target = GameObject.Find("Level10").GetComponent<Level10>().checkpoints[0].transform;
            }
            else if (GameObject.Find("Level10").GetComponent<Level10>().checkpoints[1].activeSelf == true)
            {
                target = GameObject.Find("Level10").GetComponent<Level10>().checkpoints[1].transform;
            }
            else if (GameObject.Find("Level10").GetComponent<Level10>().checkpoints[2].activeSelf == true)
            {
                target = GameObject.Find("Level10").GetComponent<Level10>().checkpoints[2].transform;
            }
            else if (GameObject.Find("Level10").GetComponent<Level10>().checkpoints[3].activeSelf == true)
            {
                target = GameObject.Find("Level10").GetComponent<Level10>().checkpoints[3].transform;
            }
            else if (GameObject.Find("Level10").GetComponent<Level10>().checkpoints[4].activeSelf == true)
            {
                target = GameObject.Find("Level10").GetComponent<Level10>().checkpoints[4].transform;
            }
            else if (GameObject.Find("Level10").GetComponent<Level10>().checkpoints[5].activeSelf == true)
            {
                target = GameObject.Find("Level10").GetComponent<Level10>().checkpoints[5].transform;
            }
            else if (GameObject.Find("Level10").GetComponent<Level10>().checkpoints[6].activeSelf == true)
            {
                target = GameObject.Find("Level10").GetComponent<Level10>().checkpoints[6].transform;
            }
        }
    }

}
