/*
 * Drives the tavern panel from its block toggle through a draw. Opening the block asks for tavern
 * info and selects mode 1, and Update keeps the free-draw and token labels current every frame. A
 * click checks the cost and sends OpenCard. The reply comes through CardOpen, which stores the
 * tokens and deals every card; each card reports through OnCardDealOver, and only after the last
 * one has dealt may the player turn a card with OpenCard.
 */
using UnityEngine;

using Assets.Core;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.CharacterModule;

/// <summary>
/// Tavern (block "TavernUI"): draws hero tokens. A mode radio picks the rate, the draw is free while
/// free draws remain and the cooldown is over, else it costs crystal. The reply deals the cards face
/// down; the card the player turns gets the token actually won, the others show the rest.
/// </summary>
public class TavernView : MonoBehaviour
{
    public static TavernView Instance;

    public RadioCell Mode1;
    public RadioCell Mode2;
    public UILabel FreeLabel;
    public UILabel CostLabel;
    public UILabel MyToken;
    public GameObject BtnOpen;

    /// <summary>
    /// Radio value of the selected mode, 1 or 2. It decides the cost and whether the free draw
    /// applies.
    /// </summary>
    public int OpenRate = 1;

    private TarotCard[] _cards;
    private uint[] _tokens;
    /// <summary>
    /// Set when the last card finishes dealing and cleared by a click and by a turn, so one card
    /// can be turned per deal.
    /// </summary>
    private bool _canOpen;

    void Awake()
    {
        Instance = this;
        Mode1.nRadioValue = 1;
        Mode2.nRadioValue = 2;
        Mode1.managerTarget = Mode2.managerTarget = gameObject;
        UIButtonMessage button = BtnOpen.GetComponent<UIButtonMessage>();
        button.target = gameObject;
        button.functionName = "OnOpenClick";
        // One card per Tavern.MaxCardCount, found as children "Card0", "Card1" and so on and
        // hidden until dealt. A missing child makes Awake throw.
        _cards = new TarotCard[Tavern.MaxCardCount];
        for (int i = 0; i < _cards.Length; i++)
        {
            _cards[i] = transform.Find("Card" + i).gameObject.GetComponent<TarotCard>();
            _cards[i].Index = i;
            _cards[i].gameObject.SetActiveRecursively(false);
        }
    }

    void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            Module<BuddyManager>.Instance.Tavern.GetTavernInfo();
            SelectMode(Mode1.gameObject);
        }
    }

    void Update()
    {
        Tavern tavern = Module<BuddyManager>.Instance.Tavern;
        // The cooldown is shown as whole seconds and floored at 0. With FreeCDTime 130.6 at time
        // 100, the label shows 30.
        FreeLabel.text = IsFree() ? string.Format(Localization.GetString("tavern_free"), tavern.FreeCount)
            : string.Format(Localization.GetString("tavern_freecd"), (int)Mathf.Max(0, tavern.FreeCDTime - Time.realtimeSinceStartup));
        MyToken.text = CharacterManager.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_BUDDYTOKEN).ToString();
    }

    private bool IsFree()
    {
        Tavern tavern = Module<BuddyManager>.Instance.Tavern;
        // A draw is free only in mode 1, with a free count above zero and the cooldown time
        // passed; mode 2 always costs.
        return OpenRate == 1 && tavern.FreeCount > 0 && Time.realtimeSinceStartup >= tavern.FreeCDTime;
    }

    private int Cost()
    {
        return OpenRate == 1 ? GameDefines.CSConfig.TavernCost1 : GameDefines.CSConfig.TavernCost2;
    }

    void SelectMode(GameObject go)
    {
        // Both radios are reset before the chosen one is selected, so only one shows as selected,
        // and the cost label follows the new mode.
        RadioCell cell = go.GetComponent<RadioCell>();
        OpenRate = cell.nRadioValue;
        Mode1.ResetMethod();
        Mode2.ResetMethod();
        cell.Select();
        CostLabel.text = Cost().ToString();
    }

    void OnOpenClick()
    {
        // The cost is checked against LIFEATT_GOLD. If it is too little, the player is offered a
        // recharge and no draw is sent.
        if (!IsFree() && CharacterManager.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_GOLD) < Cost())
        {
            UIMsgCenter.MsgBox(Localization.GetString("consume_notifynomoney"), UIMsgBox.ButtonType.YESNO, OnRecharge);
            return;
        }
        // Turning stays blocked until the new deal finishes.
        _canOpen = false;
        Module<BuddyManager>.Instance.Tavern.OpenCard(OpenRate, false);
    }

    void OnRecharge(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            MainUI.Instance.ToggleUIBlock("Recharge");
        }
    }

    /// <summary>
    /// Draw reply: tokens[0] is what the player wins, the rest are shown on the other cards.
    /// </summary>
    public void CardOpen(uint[] tokens, uint myToken)
    {
        _tokens = tokens;
        MyToken.text = myToken.ToString();
        foreach (TarotCard card in _cards)
        {
            card.DealCard();
        }
    }

    public void OnCardDealOver(int index)
    {
        // Only the report from the last card index enables turning.
        if (index == _cards.Length - 1)
        {
            _canOpen = true;
        }
    }

    public void OpenCard(int index)
    {
        if (!_canOpen)
        {
            return;
        }
        _canOpen = false;
        // The chosen card gets tokens[0], and the others take tokens[1], tokens[2] and so on in
        // card order. With 4 cards and index 2: card 0 gets t1, card 1 gets t2, card 2 gets t0 and
        // card 3 gets t3. A card with no token left shows 0.
        int next = 1;
        for (int i = 0; i < _cards.Length; i++)
        {
            int t = (i == index) ? 0 : next++;
            _cards[i].SetRewardNum(t < _tokens.Length ? _tokens[t] : 0, OpenRate);
            // OpenCard is called with 0 for the chosen card and 1 for every other card.
            _cards[i].OpenCard(i == index ? 0f : 1f);
        }
    }
}
