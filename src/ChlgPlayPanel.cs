using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel of a challenge being played.
/// </summary>
public class ChlgPlayPanel : MonoBehaviour
{
    /// <summary>
    /// Counts the coin label up from the stored total to the stored total plus coinNum.
    /// </summary>
    public void PlayCoinAnim(int coinNum)
    {
        Text coinTxt = transform.Find("CoinTxt").GetComponent<Text>();
        int coin = GameFacade.Instance.coinNum + coinNum;
        int tempCoin = GameFacade.Instance.coinNum;
        DOTween.To(() => tempCoin, x => tempCoin = x, coin, 1f).OnUpdate(() =>
        {
            coinTxt.text = tempCoin.ToString();
        });
    }
    public void LoadNextLevel()
    {
        GameFacade.Instance.LevelMng.challengeLevel++;
    }
}
