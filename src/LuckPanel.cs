/*
 * A lucky-wheel reward panel that shuffles eight reward codes over eight slots, spins a highlight
 * around them, pays out the slot it stops on, and offers one retry. Awake caches the child widgets
 * and wires the buttons; each OnEnable resets state, deals the rewards and starts the RotReward
 * coroutine. When the spin stops, GetReward either grants a double-reward effect or starts
 * CoinAnim on the facade, which counts up the coin text and then commits and saves the new total.
 * The fields currentIndex, timer, isRot, isHasAgain, rewardResults and flashObject carry state
 * between the spin, the payout and the button handlers.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LuckPanel : MonoBehaviour
{
    /// <summary>
    /// Wheel slots; RotReward wraps its index at 8, so this needs at least eight entries, and
    /// rewardResults is sized to match.
    /// </summary>
    public RectTransform[] Items;
    public RectTransform selectItem;
    private float timerRecord;
    private bool isRot;
    private int currentIndex;
    private Text coinTxt;
    private Button closeBtn;
    private Button rewardAgainBtn;
    private Button okBtn;
    private bool isHasAgain;
    private Transform coinAnimObjsTran;
    /// <summary>
    /// Overwritten in Awake with the children of CoinAnimObjs, so any value set in the inspector is
    /// discarded.
    /// </summary>
    public GameObject[] coinAnimObjs;
    private GameObject flashObject;

    public float timer = 3f;
    /// <summary>
    /// Pool of still-unassigned reward codes; SetItem removes each code it deals, so every code 0
    /// to 7 lands on exactly one slot.
    /// </summary>
    private List<int> rewardList = new List<int>();
    /// <summary>
    /// Reward code per slot index, read by GetReward when the spin stops.
    /// </summary>
    private int[] rewardResults = new int[8];

    void Awake()
    {
        coinTxt = transform.Find("CoinTxt").GetComponent<Text>();
        closeBtn = transform.Find("RewardPanel/closeBtn").GetComponent<Button>();
        rewardAgainBtn = transform.Find("againBtn").GetComponent<Button>();
        okBtn = transform.Find("OKBtn").GetComponent<Button>();
        coinAnimObjsTran = transform.Find("CoinAnimObjs");
        coinAnimObjs = new GameObject[coinAnimObjsTran.childCount];
        for (int i = 0; i < coinAnimObjs.Length; i++)
        {
            coinAnimObjs[i] = coinAnimObjsTran.GetChild(i).gameObject;
        }
        rewardAgainBtn.onClick.AddListener(AgainBtnClick);
        closeBtn.onClick.AddListener(CloseBtnClick);
        okBtn.onClick.AddListener(CloseBtnClick);
    }

    /// <summary>
    /// Runs on every show, so each opening deals a fresh layout and starts from slot 0.
    /// </summary>
    void OnEnable()
    {
        rewardAgainBtn.gameObject.SetActive(false);
        okBtn.gameObject.SetActive(false);
        isHasAgain = false;
        Debug.Log("过关6" + GameFacade.Instance.coinNum);
        coinTxt.text = GameFacade.Instance.coinNum.ToString();
        // Length in seconds of the fast phase of the spin, drawn from 1 to 4.
        timer = UnityEngine.Random.Range(1f, 4f);
        currentIndex = 0;
        selectItem.position = Items[0].position;
        rewardList.Clear();
        for (int i = 0; i < 8; i++)
        {
            rewardList.Add(i);
        }
        CreateRewardList();
        // RotReward does nothing unless this is set first.
        isRot = true;        
        StartCoroutine(RotReward());      
    }
    void Start()
    {

    }
    void Update()
    {

    }
    private void CloseBtnClick()
    {
        GameFacade.Instance.PlayNorAudioByName("AudioClip/Button");
        
        if (flashObject != null)
        {            
            flashObject.SetActive(false);
        }
        gameObject.SetActive(false);
        // Only the falldown challenge advances to its next level on close; the other modes just
        // hide the panel.
        if (GameFacade.Instance.LevelMng.gameModel == GameModel.challenge)
        {
            switch (GameFacade.Instance.LevelMng.challengeType)
            {
                case ChallengeType.falldown:
                    GameFacade.Instance.chlgPlayPanel.LoadNextLevel();
                    break;
                case ChallengeType.hithead:
                    break;
                case ChallengeType.wormhole:
                    break;
                case ChallengeType.maze:
                    break;
                case ChallengeType.ghost:
                    break;
                default:
                    break;
            }
        }
    }
    private void AgainBtnClick()
    {
        // Test packages, or builds with ads turned off, retry at once; otherwise the retry waits
        // for a rewarded ad.
        if(GameFacade.Instance.isTestPackage || !GameFacade.Instance.adsMng.isOpenAd)
        {            
            AgainBtnMethod();
        }
        else
        {
            GameFacade.Instance.adsMng.ShowIncent(AgainBtnCallBackIncent);
            AdsManager.Event("settlement_again", string.Empty, string.Empty);
        }   
    }
    private void AgainBtnMethod()
    {        
        if (flashObject != null)
        {            
            flashObject.SetActive(false);
        }
        // Marks the retry as used, so the next stop shows the OK button instead of the retry
        // button.
        isHasAgain = true;
        timer = UnityEngine.Random.Range(1f, 4f);
        // The retry starts from the slot the last spin landed on and keeps the same reward layout,
        // because CreateRewardList is not called again.
        selectItem.position = Items[currentIndex].position;
        rewardList.Clear();
        for (int i = 0; i < 8; i++)
        {
            rewardList.Add(i);
        }      
        isRot = true;
        StartCoroutine(RotReward());
        // Hidden at once so the button cannot be tapped again while the second spin runs.
        rewardAgainBtn.gameObject.SetActive(false);        
    }
    private void AgainBtnCallBackIncent(bool result)
    {
        if (result)
        {            
             AgainBtnMethod();       
        }
        else
        {
            TJSDKBase.Instance.ShowToast("暂无视频");
        }
    }
    /// <summary>
    /// Moves the highlight one slot per step in two phases. In the fast phase each step waits 5 ×
    /// fixedDeltaTime and subtracts that from timer; with a fixedDeltaTime of 0.02, a timer of 1.0
    /// gives ten 0.1 s steps. In the slow phase each wait grows by a further 0.05 s, and after
    /// about sixteen such steps extraWait reaches 0.8 and the spin ends.
    /// </summary>
    IEnumerator RotReward()
    {
        if (isRot)
        {
            int index = currentIndex;
            float extraWait = 0;
            while (true)
            {
                if (timer <= 0)
                {

                    yield return new WaitForSeconds(Time.fixedDeltaTime * 5 + extraWait);
                    extraWait += 0.05f;
                    // On the stopping step the index is not advanced, so the reward goes to the
                    // slot that is already highlighted, and the loop breaks before the sound and
                    // move below.
                    if (extraWait >= 0.8f)
                    {
                        extraWait = 0f;
                        isRot = false;
                        // Saved so that a retry spin starts from this slot.
                        currentIndex = index;
                        GetReward(index);
                        if (GameFacade.Instance.isShowBtn)
                        {
                            if (!isHasAgain)
                            {
                                AgainBtnAnim();
                            }
                            else
                            {
                                OkBtnAnim();
                            }
                        }
                        break;
                    }
                    index++;
                    if (index == 8)
                    {
                        index = 0;
                    }
                }
                else
                {
                    yield return new WaitForSeconds(Time.fixedDeltaTime * 5);
                    // Decremented after the wait, so the step that takes timer to zero or below
                    // still counts as a fast step.
                    timer -= Time.fixedDeltaTime * 5;
                    index++;
                    if (index == 8)
                    {
                        index = 0;
                    }
                }
                GameFacade.Instance.PlayNorAudioByName("AudioClip/Spin");
                selectItem.position = Items[index].position;
            }

        }
    }
    /// <summary>
    /// 发奖
    /// </summary>
    private void GetReward(int itemIndex)
    {
        // Codes 0 to 6 map to rising coin amounts; code 7 grants no coins and calls
        // DoubleRewardTimeCtrl instead.
        int result = rewardResults[itemIndex];
        int coinNum = 0;
        switch (result)
        {
            case 0:
                coinNum = 50;
                break;
            case 1:
                coinNum = 100;
                break;
            case 2:
                coinNum = 150;
                break;
            case 3:
                coinNum = 200;
                break;
            case 4:
                coinNum = 250;
                break;
            case 5:
                coinNum = 300;
                break;
            case 6:
                coinNum = 500;
                break;
            case 7:
                GameFacade.Instance.DoubleRewardTimeCtrl();
                break;
            default:
                break;
        }        
        // Kept in a field so that the close and retry handlers can switch this slot's highlight
        // off again.
        flashObject = Items[itemIndex].Find("flash").gameObject;
        flashObject.SetActive(true);        
        if (result != 7)
        {            
            // The coin sprites fly out from the winning slot.
            coinAnimObjsTran.position = Items[itemIndex].position;
            // The facade runs the payout, so closing the panel does not stop it.
            GameFacade.Instance.StartCoroutine(CoinAnim(coinNum));
        }
    }
    /// <summary>
    /// 加金币
    /// </summary>
    private void GetCoin(int coinNum)
    {
        Debug.Log(GameFacade.Instance.coinNum);
        // Only the label is animated; the facade's total is left unchanged here. For example, 1200
        // plus 150 counts the text from 1200 up to 1350 over one second.
        int coin = GameFacade.Instance.coinNum + coinNum;
        int tempCoin = GameFacade.Instance.coinNum;
        DOTween.To(() => {
            return tempCoin;
            },
            x => tempCoin = x,
            coin, 1f).OnUpdate(() => {
                coinTxt.text = tempCoin.ToString();
            }).OnComplete(() =>
            {
                // Sets the exact final value in case the last tween update stopped short of it.
                coinTxt.text = coin.ToString();
            });
    }
    private void CreateRewardList()
    {
        for (int i = 0; i < Items.Length; i++)
        {
            // Picks a position in the shrinking pool. For example, with the pool [0..7] and a pick
            // of 3, the slot gets +200 and the pool becomes [0,1,2,4,5,6,7] for the next slot.
            int randomIndex = Random.Range(0, rewardList.Count);
            SetItem(i, randomIndex);
        }
    }
    private void SetItem(int itemIndex, int rewardIndex)
    {
        // rewardIndex is a position in rewardList, not a reward code; the code is read here before
        // that entry is removed at the end.
        int itemResult = rewardList[rewardIndex];
        rewardResults[itemIndex] = itemResult;
        switch (itemResult)
        {
            case 0:
                Items[itemIndex].Find("Coin/Num").GetComponent<Text>().text = "+50";
                Items[itemIndex].Find("Coin").gameObject.SetActive(true);
                Items[itemIndex].Find("Two").gameObject.SetActive(false);             
                break;
            case 1:
                Items[itemIndex].Find("Coin/Num").GetComponent<Text>().text = "+100";
                Items[itemIndex].Find("Coin").gameObject.SetActive(true);
                Items[itemIndex].Find("Two").gameObject.SetActive(false);               
                break;
            case 2:
                Items[itemIndex].Find("Coin/Num").GetComponent<Text>().text = "+150";
                Items[itemIndex].Find("Coin").gameObject.SetActive(true);
                Items[itemIndex].Find("Two").gameObject.SetActive(false);                               
                break;
            case 3:
                Items[itemIndex].Find("Coin/Num").GetComponent<Text>().text = "+200";
                Items[itemIndex].Find("Coin").gameObject.SetActive(true);
                Items[itemIndex].Find("Two").gameObject.SetActive(false);                                
                break;
            case 4:
                Items[itemIndex].Find("Coin/Num").GetComponent<Text>().text = "+250";
                Items[itemIndex].Find("Coin").gameObject.SetActive(true);
                Items[itemIndex].Find("Two").gameObject.SetActive(false);               
                break;
            case 5:
                Items[itemIndex].Find("Coin/Num").GetComponent<Text>().text = "+300";
                Items[itemIndex].Find("Coin").gameObject.SetActive(true);
                Items[itemIndex].Find("Two").gameObject.SetActive(false);               
                break;
            case 6:
                Items[itemIndex].Find("Coin/Num").GetComponent<Text>().text = "+500";
                Items[itemIndex].Find("Coin").gameObject.SetActive(true);
                Items[itemIndex].Find("Two").gameObject.SetActive(false);                               
                break;
            case 7:
                // The double-reward slot shows the Two badge instead of a coin amount.
                Items[itemIndex].Find("Coin").gameObject.SetActive(false);
                Items[itemIndex].Find("Two").gameObject.SetActive(true);              
                break;
            default:
                break;
        }
        rewardList.RemoveAt(rewardIndex);
    }
    private void AgainBtnAnim()
    {
        rewardAgainBtn.transform.localScale = Vector3.zero;
        rewardAgainBtn.gameObject.SetActive(true);
        // Grows the button from zero to full size over 0.5 s; the InExpo ease makes most of the
        // growth happen near the end.
        rewardAgainBtn.transform.DOScale(1, 0.5f).SetEase(Ease.InExpo);
    }
    private void OkBtnAnim()
    {
        okBtn.transform.localScale = Vector3.zero;
        okBtn.gameObject.SetActive(true);
        okBtn.transform.DOScale(1, 0.5f).SetEase(Ease.InExpo);
    }
    /// <summary>
    /// Timeline: a 0.5 s pause, then the coin objects are switched on one every 0.05 s, then
    /// another 0.5 s pause before the sound and the payout.
    /// </summary>
    IEnumerator CoinAnim(int coinNum)
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < coinAnimObjs.Length; i++)
        {
            coinAnimObjs[i].SetActive(true);
            yield return new WaitForSeconds(0.05f);
        }
        yield return new WaitForSeconds(0.5f);
        GameFacade.Instance.PlayNorAudioByName("AudioClip/Coin");        
        // GetCoin reads the facade total before UpdateCoins below changes it, so the text tween
        // and the saved value start from the same base.
        GetCoin(coinNum);
        if (GameFacade.Instance.LevelMng.gameModel == GameModel.challenge)
        {
            switch (GameFacade.Instance.LevelMng.challengeType)
            {
                case ChallengeType.falldown:
                    GameFacade.Instance.chlgPlayPanel.PlayCoinAnim(coinNum);
                    break;
                case ChallengeType.hithead:
                    break;
                case ChallengeType.wormhole:
                    break;
                case ChallengeType.maze:
                    break;
                case ChallengeType.ghost:
                    break;
            }
        }
        // The new total is computed here and pushed to the facade and the pass panel, then saved.
        int coin = GameFacade.Instance.coinNum + coinNum;
        GameFacade.Instance.UpdateCoins(coin);
        GameFacade.Instance.passPanel.UpdateCoins(coin);
        GameFacade.Instance.SaveCoinData();
    }
}
