// Stand-in for the TalkingData Game Analytics SDK (TalkingDataGA, TDGAAccount, TDGAMission,
// TDGAVirtualCurrency, TDGAItem, AccountType): records every report in TalkingDataGA.Events and
// sends nothing anywhere.
using System.Collections.Generic;

/// <summary>
/// The SDK's account kind (ND91, its number in the SDK). ACCOUNTTYPE_GOOGLE is not an SDK name:
/// GameServer.cs compares the game's own account numbers (GameAccount.nType) against it, and both
/// callers name the one global AccountType, so it lives here too.
/// </summary>
public enum AccountType
{
    ACCOUNTTYPE_GOOGLE = 2,
    ND91 = 5,
}

public static class TalkingDataGA
{
    /// <summary>Everything reported so far, one line each ("OnEvent name k=v ...").</summary>
    public static readonly List<string> Events = new List<string>();
    public static string AppId;
    public static string ChannelId;
    public static bool Started;

    internal static void Record(string line)
    {
        lock (Events) Events.Add(line);
    }

    public static void OnStart(string appId, string channelId)
    {
        AppId = appId; ChannelId = channelId; Started = true;
        Record("OnStart " + appId + " " + channelId);
    }

    public static void OnEnd()
    {
        Started = false;
        Record("OnEnd");
    }

    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
        string line = "OnEvent " + actionId;
        if (parameters != null)
            foreach (KeyValuePair<string, object> p in parameters) line += " " + p.Key + "=" + p.Value;
        Record(line);
    }
}

public class TDGAAccount
{
    public static TDGAAccount Current;
    public string AccountId;
    public string AccountName;
    public AccountType Type;
    public int Age;
    public string Gender;
    public int Level;
    public string GameServer;

    public static TDGAAccount SetAccount(string accountId)
    {
        Current = new TDGAAccount { AccountId = accountId };
        TalkingDataGA.Record("SetAccount " + accountId);
        return Current;
    }

    public void SetAccountName(string name) { AccountName = name; TalkingDataGA.Record("SetAccountName " + name); }
    public void SetAccountType(AccountType type) { Type = type; TalkingDataGA.Record("SetAccountType " + type); }
    public void SetAge(int age) { Age = age; TalkingDataGA.Record("SetAge " + age); }
    /// <summary>Takes the SDK's Gender enum, which lives in the game's own code (src/Gender.cs).</summary>
    public void SetGender(System.Enum gender) { Gender = gender.ToString(); TalkingDataGA.Record("SetGender " + gender); }
    public void SetLevel(int level) { Level = level; TalkingDataGA.Record("SetLevel " + level); }
    public void SetGameServer(string server) { GameServer = server; TalkingDataGA.Record("SetGameServer " + server); }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) { TalkingDataGA.Record("MissionBegin " + missionId); }
    public static void OnCompleted(string missionId) { TalkingDataGA.Record("MissionCompleted " + missionId); }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        TalkingDataGA.Record("ChargeRequest " + orderId + " " + iapId + " " + currencyAmount + " " + currencyType + " " + virtualCurrencyAmount + " " + paymentType);
    }

    public static void OnChargeSuccess(string orderId) { TalkingDataGA.Record("ChargeSuccess " + orderId); }

    public static void OnReward(double virtualCurrencyAmount, string reason) { TalkingDataGA.Record("Reward " + virtualCurrencyAmount + " " + reason); }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        TalkingDataGA.Record("Purchase " + item + " " + itemNumber + " " + priceInVirtualCurrency);
    }
}
