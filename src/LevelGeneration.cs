/*
 * Builds a vertical column of pooled pieces under LevelBuild: center pieces step down by one Y
 * value and the "bites" that sit on them step down by another. CommunitityLevelCommands lists a
 * pool index for each bite, and in non-Infinite games angleCommand holds its Y angle. Both lists
 * are parsed from the current level's code string, while Infinite mode fills the commands at
 * random and keeps adding more. Start pools the objects and places the first ten bites. Each
 * AddNewLevelBit call then places the next bite, using CurrentLevelNumber as the shared cursor
 * into the lists.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;


public class LevelGeneration : MonoBehaviour
{
    public static LevelGeneration instance;
    
    public ObscuredInt CurrentLevelNumber = 0;

    public ObscuredInt currentCommunity=0;

    public ObscuredInt comboCount = 0;

    /// <summary>
    /// Angles a bite's Y rotation is drawn from when the level sets useRandomAngles.
    /// </summary>
    public int[] rndAngle;

    private int startLevelCount = 50;

    public ObscuredInt oldCommunity = 0;

    
    [SerializeField]
    public List<Level> levels;
    public Transform LevelBuild;

    public Transform LastBite;

    private ObjectPooler _objectPooler;

    public int LastDirection;
    public float TurnAngle;

    private float _currentY;
    /// <summary>
    /// Tracks center pieces apart from _currentY because center pieces step down 0.10556 per piece
    /// and bites step down 0.0344804.
    /// </summary>
    private float _currentYCenter;

    /// <summary>
    /// Pool indices passed to GetPooledObject; index 0 is the center piece, and random commands use
    /// 1 to 17, so they never pick it.
    /// </summary>
    public List<int> CommunitityLevelCommands = new List<int>();
    public List<float> angleCommand = new List<float>();

    public void ClearResults()
    {
        // Removes only the saved "CurrentLevel" key; the fields here are not reset.
        PlayerPrefs.DeleteKey("CurrentLevel");
    }

    public void AddNewLevelCenter()
    {
        GameObject newLevelCenter = _objectPooler.GetPooledObject(0);
        newLevelCenter.transform.parent = LevelBuild;
        newLevelCenter.transform.localEulerAngles = new Vector3(-90, 0, 0);
        // Places the new center 0.10556 below the last one, e.g. 0.9434689 gives 0.8379089.
        newLevelCenter.transform.localPosition = new Vector3(0, _currentYCenter - 0.10556f, 0);
        newLevelCenter.transform.localScale = new Vector3(newLevelCenter.transform.localScale.x, newLevelCenter.transform.localScale.y, 6.637773f);

        _currentYCenter = newLevelCenter.transform.localPosition.y;
        newLevelCenter.SetActive(true);
    }
    
    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        _objectPooler = ObjectPooler.SharedInstance;
        // Used below as an index into levels, so it must be below levels.Count.
        currentCommunity = GlobalManager.instance.varManager.HighestLevel;

        if (GlobalManager.instance.varManager.GameType == VariableManager._GameType.Infinite)
        {
            for (int i = 0; i < 20; i++)
            {
                if (i == 0)
                {
                    // Only on the first pass, an extra entry from 1 to 3 goes in ahead of the
                    // usual 1 to 17 entry, so the list gets 21 commands and the first bite uses a
                    // low index.
                    CommunitityLevelCommands.Add(Random.Range(1, 4));
                }
                
                CommunitityLevelCommands.Add(Random.Range(1, 18));
            }    
        }
        

        _objectPooler.PoolObjects();
        
        FirstBitesGenerate();
    }

    public void FirstBitesGenerate()
    {
        if (GlobalManager.instance.varManager.GameType != VariableManager._GameType.Infinite)
        {
            // Clearing first keeps a repeat call from appending a second copy of the level.
            CommunitityLevelCommands.Clear();
             angleCommand.Clear();

            if (levels[currentCommunity].useRandomAngles)
            {
                // With random angles, levelCode holds plain pool indices such as "3,7,2";
                // int.Parse throws on any other entry.
                string[] entries =
                    levels[currentCommunity].levelCode.Split(',');
                foreach (var entry in entries)
                {
                    CommunitityLevelCommands.Add(int.Parse(entry));
                }
            }
            else
            {
                // Otherwise each entry is "command:angle", e.g. "3:45,7:90" gives commands [3,7]
                // and angles [45,90]; an entry without ':' throws.
                string[] entries =
                    levels[currentCommunity].levelCode.Split(',');

                foreach (var entry in entries)
                {
                    string commandToCheck = entry.Split(':')[0];
                    string angleToCheck = entry.Split(':')[1];
                    CommunitityLevelCommands.Add(int.Parse(commandToCheck));
                    angleCommand.Add(float.Parse(angleToCheck));
                }
            }
        }



        // Places ten center-and-bite pairs, so the command list needs at least ten entries.
        for (int i = 0; i < 10; i++)
        {
            
            GameObject FirstBite = _objectPooler.GetPooledObject(0);
            FirstBite.transform.parent = LevelBuild;
            if (i == 0)
            {
                FirstBite.transform.localPosition = new Vector3(0, 0.9434689f, 0);
                _currentYCenter = FirstBite.transform.localPosition.y;
            }
            else
            {
                FirstBite.transform.localPosition = new Vector3(0, _currentYCenter - 0.10556f, 0);
                _currentYCenter = FirstBite.transform.localPosition.y;
            }
            FirstBite.SetActive(true);

            
            GameObject newBite = _objectPooler.GetPooledObject(CommunitityLevelCommands[i]);
            newBite.transform.parent = LevelBuild;
            if (i == 0)
            {
                // The first bite has a fixed 10 degree turn and position and keeps its prefab
                // scale.
                newBite.transform.localEulerAngles = new Vector3 (0,10,0);
                newBite.transform.localPosition = new Vector3(0, 0.9593104f, 0);
                _currentY = newBite.transform.localPosition.y;
            }
            else
            {
                if (levels[currentCommunity].useRandomAngles)
                {
                    newBite.transform.localEulerAngles = new Vector3(0 , rndAngle[UnityEngine.Random.Range(0 , rndAngle.Length)] , 0 );
                }
                else
                {
                    if (GlobalManager.instance.varManager.GameType != VariableManager._GameType.Infinite)
                    {
                        // CurrentLevelNumber advances with each bite, so this reads the angle that
                        // was parsed with the same command.
                        newBite.transform.localEulerAngles = new Vector3(0, angleCommand[CurrentLevelNumber], 0);
                    }
                    else
                    {
                        newBite.transform.localEulerAngles = new Vector3(0 , UnityEngine.Random.Range(0 , 360) , 0 );
                    }
                }
            
                // Each bite sits 0.0344804 below the previous one, e.g. 0.9593104 becomes 0.92483.
                newBite.transform.localPosition = new Vector3(0, _currentY - 0.0344804f, 0);
                newBite.transform.localScale = new Vector3(1, 0.01724138f, 1);
                _currentY = newBite.transform.localPosition.y;
            }
            // Leaves the cursor on the next unplaced command, so AddNewLevelBit goes on from here.
            CurrentLevelNumber++;
            newBite.SetActive(true);
        }
    }
    
    public void AddNewLevelBit()
    {
        // Compares the plain value of the obscured counter against the command count.
        if (CurrentLevelNumber < CommunitityLevelCommands.Count)
        {
            GameObject newBite = _objectPooler.GetPooledObject(CommunitityLevelCommands[CurrentLevelNumber]);
            newBite.transform.parent = LevelBuild;
            
            if (levels[currentCommunity].useRandomAngles)
            {
                newBite.transform.localEulerAngles = new Vector3(0 , rndAngle[UnityEngine.Random.Range(0 , rndAngle.Length)] , 0 );
            }
            else
            {
                if (GlobalManager.instance.varManager.GameType != VariableManager._GameType.Infinite)
                {
                    newBite.transform.localEulerAngles = new Vector3(0 , angleCommand[CurrentLevelNumber] , 0 );
                }
                else
                {
                    newBite.transform.localEulerAngles = new Vector3(0 , UnityEngine.Random.Range(0 , 360) , 0 );    
                }
            }
            
            // The x offset of 0.001 appears only on bites added after the first ten.
            newBite.transform.localPosition = new Vector3(0.001f, _currentY - 0.0344804f, 0);
            newBite.transform.localScale = new Vector3(1, 0.01724138f, 1);
            _currentY = newBite.transform.localPosition.y;

            newBite.SetActive(true);
            CurrentLevelNumber++;
        }
        else if (GlobalManager.instance.varManager.GameType != VariableManager._GameType.Infinite)
        {
            // Once a fixed level runs out of commands, the final piece is moved to sit one step
            // below the last bite.
            LastBite.transform.parent = LevelBuild;
            LastBite.localPosition = new Vector3(0, _currentY - 0.0344804f, 0);
        }
        else
        {
            // Infinite mode never runs out: after 19 commands are appended, the recursive call
            // finds the cursor in range and places a bite.
            AddRandomCommands();
            
            AddNewLevelBit();
        }
    }

    private void AddRandomCommands()
    {
        // Starting at 1 gives 19 commands per call, each from 1 to 17.
        for (int i = 1; i < 20; i++)
        {
            CommunitityLevelCommands.Add(UnityEngine.Random.Range(1,18));
        }
    }
}
