using UnityEngine;

/// <summary>
/// The result view of a battle (BattleVictory and BattleFail): won or lost, the rating, time and
/// highest damage, the exp and money gained and the items, from BattleResult. Its button goes back
/// to the board.
/// </summary>
public class UIBattleResultHandler : UIHandler
{
    public UILabel labTitle;
    public UILabel labRating;
    public UILabel labTime;
    public UILabel labDamage;
    public UILabel labExp;
    public UILabel labMoney;
    public UIBattleScrollHandler scrollObejct;
    public GameObject backToWorldButton;

    void Start()
    {
        BattleResult result = Singleton<BattleResult>.Instance;
        GameText text = Singleton<GameText>.Instance;
        labTitle.text = text.GetText(result.IsWin() ? eGameText.BMP_Victory : eGameText.BMP_Fail);
        labRating.text = text.GetText(text.Text_RaidRating, (int)result.Rating);
        labTime.text = text.GetText(eGameText.Title_Colon, text.GetText(eGameText.BattleTime), result.UseTime + text.GetText(eGameText.Second));
        labDamage.text = text.GetText(eGameText.Title_Colon, text.GetText(eGameText.HighestInjury), result.MaxDamage);
        labExp.text = text.GetText(eGameText.Title_Colon, text.GetText(eGameText.GuildExp), result.GuildExp) + "  "
            + text.GetText(eGameText.Title_Colon, text.GetText(eGameText.HeroExp), result.RoleExp);
        labMoney.text = "+" + result.RewardMoney2 + " / +" + result.RewardMoney3;
        scrollObejct.AddItem(result.GetItemList().ToArray());
        UIEventListener.Get(backToWorldButton).onClick = (GameObject go) =>
        {
            result.NotifyCloseHeroExpUI();
            result.NotifyCloseGuildLevelUI();
            GameWorld.GlobalBattleManager.CloseBattle();
        };
    }
}
