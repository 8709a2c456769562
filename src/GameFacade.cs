using UnityEngine;

/// <summary>
/// The game's hub: its coin total, settings, managers and panels, and its sounds.
/// </summary>
public class GameFacade : MonoBehaviour
{
    public static GameFacade Instance;
    public int coinNum;
    public bool isTestPackage = false;
    public bool isShowBtn = true;
    public LevelMng LevelMng = new LevelMng();
    public AdsManager adsMng = new AdsManager();
    public ChlgPlayPanel chlgPlayPanel;
    public PassPanel passPanel;
    public float doubleRewardTime = 60f;
    public float doubleRewardEndTime;
    private AudioSource audioSource;

    void Awake()
    {
        Instance = this;
        coinNum = PlayerPrefs.GetInt("coinNum");
        audioSource = gameObject.AddComponent<AudioSource>();
    }
    public void PlayNorAudioByName(string name)
    {
        audioSource.PlayOneShot(Resources.Load<AudioClip>(name));
    }
    public void UpdateCoins(int coin)
    {
        coinNum = coin;
    }
    public void SaveCoinData()
    {
        PlayerPrefs.SetInt("coinNum", coinNum);
    }
    /// <summary>
    /// Starts the double reward, which lasts doubleRewardTime seconds of game time.
    /// </summary>
    public void DoubleRewardTimeCtrl()
    {
        doubleRewardEndTime = Time.time + doubleRewardTime;
    }
}
