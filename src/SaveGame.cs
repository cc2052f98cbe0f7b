using UnityEngine;

public class SaveGame : MonoBehaviour
{

    public Click click; // Import our Click Script
    
    public Upgrades[] upgrades; // Import Upgrades Script

    public Workers[] workers; // Import Workers Script

 
    public GameObject menu; // Gets the popup exit menu

    // Use this for initialization

    void Start()
    {
        // Cost is not saved, so it is rebuilt by applying the purchase growth count times to the
        // inspector base cost.
        foreach (Upgrades item in upgrades) // For each upgrade
        {
            // A missing key returns 0. itemName must be unique, or upgrades share one saved count.
            item.count = PlayerPrefs.GetInt(item.itemName + "Upgrade Count"); // PlayerPrefs loads "ItemNameUpgrade Count" once we re-launched the game, it'll get it from the save file,

            for (int i = 1; i <= item.count; i++)
            {
                // This mirrors Upgrade(). For example, base 100 with count 2 gives 115, then
                // 132.25, which rounds to 132.
                item.cost = Mathf.Round(item.cost * 1.15f); // Then it'll reapply the cost because we're recalling them from the save info.

            }
        }

        foreach (Workers item in workers) // For each worker
        {
            // A missing key returns 0. workerName must be unique among workers.
            item.count = PlayerPrefs.GetInt(item.workerName + "Worker Count"); // PlayerPrefs loads "workerNameWorker Count" once we re-launched the game, it'll get it from the save file,

            for (int i = 1; i <= item.count; i++)
            {
                item.cost = Mathf.Round(item.cost * 1.15f); // Then it'll reapply the cost because we're recalling them from the save info.

            }
        }

        // GetFloat returns 0 when nothing was saved, so a new game starts with 0 gems.
        click.gems = PlayerPrefs.GetFloat("Player Gems");
        
        click.gemsPerClick = PlayerPrefs.GetFloat("Player Gems Per Click");
        
        // A stored 0 means there is no save, so clicks default to 1 gem.
        if (click.gemsPerClick == 0)
        {
            click.gemsPerClick = 1;
        }
    }

        // Update is called once per frame 
        void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // GetKey is true every frame while the key is held, so the menu is set active
            // repeatedly.
            if (Input.GetKey(KeyCode.Escape)) // Checks to see if they pressed the back button on Android
            {
                menu.SetActive(true); // We'll create this object
                return;                           
            }
        }
    }

    // Called when the game goes to the background, where Android may kill it without a quit, so it saves then too.
    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            OnApplicationQuit();
            PlayerPrefs.Save(); // Prefs are written to disk only at quit unless saved.
        }
    }

    // Called when we quit the game!
    private void OnApplicationQuit()
    {
        Debug.Log("Exit"); // Just to be sure the messessage works

        PlayerPrefs.SetFloat("Player Gems", click.gems); // This saves as "Player Gems" and gets the player gem count.
        PlayerPrefs.SetFloat("Player Gems Per Click", click.gemsPerClick); // This saves as "Player Gems Per Click" and gets the value of Player GPC.
 
        foreach (Upgrades item in upgrades) // For each upgrade
        {
            PlayerPrefs.SetInt(item.itemName + "Upgrade Count", item.count); // This saves as "itemNameUpgrade Count" for an example: bigPCupgradeCount
        }
 
        foreach (Workers item in workers) // For each worker
        {
            // With workerName "Miner", this key is "MinerWorker Count".
            PlayerPrefs.SetInt(item.workerName + "Worker Count", item.count); // This saves as "workerNameWorker Count" for an example: nomadworkerCount
        }
    }
}
