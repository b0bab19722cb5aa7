// The game's account store (missing from the project, written anew): the accounts this device has used,
// the current and the most recent one, kept in PlayerPrefs ("GameAccounts" = the names one a line,
// "GameAccount.Recent" = the recent name, "GameAccount.<name>" = each account, see GameAccount.SaveToPrefs).
using System.Collections.Generic;
using UnityEngine;

namespace Assets.GameLogic.GameModules.GameOnlineModule
{
    /// <summary>
    /// The constructor rebuilds the account list from the saved names, skipping blank names and
    /// names whose record is gone. It then finds the recent account by name, and the current
    /// account starts as that one or as a fresh unnamed account. AddAccount and BindTempAccount
    /// change only the in-memory list, and they keep RecentAccount pointing at the object that
    /// replaced it. PlayerPrefs is written only by Save, which writes every account record, the
    /// name list and the recent name.
    /// </summary>
    public delegate void CurrentAccountChangeHandler(GameAccount account);

    public class GameAccountManager
    {
        public const string AccountsKey = "GameAccounts";
        public const string RecentKey = "GameAccount.Recent";

        public List<GameAccount> GameAccounts = new List<GameAccount>();

        /// <summary>Raised whenever CurrentAccount is set.</summary>
        public event CurrentAccountChangeHandler curAccChange;

        private GameAccount _currentAccount;

        public GameAccountManager()
        {
            foreach (string name in PlayerPrefs.GetString(AccountsKey, string.Empty).Split('\n'))
            {
                // Splitting an empty saved string gives one empty name, so a device with nothing
                // saved loads no accounts.
                GameAccount account = name.Length > 0 ? GameAccount.LoadFromPrefs(name) : null;
                if (account != null)
                {
                    GameAccounts.Add(account);
                }
            }
            RecentAccount = GetAccountByName(PlayerPrefs.GetString(RecentKey, string.Empty));
            // The fresh fallback account is not put in GameAccounts; Save writes it only if it
            // later becomes RecentAccount and has a name.
            _currentAccount = RecentAccount ?? new GameAccount();
            Debug.Log("accounts: " + GameAccounts.Count + ", recent: " + (RecentAccount == null ? "none" : RecentAccount.AccountName));
        }

        public GameAccount CurrentAccount
        {
            get { return _currentAccount; }
            set
            {
                _currentAccount = value;
                if (curAccChange != null)
                {
                    curAccChange(value);
                }
            }
        }

        /// <summary>The account that last entered the game; Save keeps it.</summary>
        public GameAccount RecentAccount { get; set; }

        public GameAccount GetAccountByName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            // Matching is exact and case-sensitive, and the first match in list order wins.
            return GameAccounts.Find(a => a.AccountName == name);
        }

        /// <summary>Adds the account, replacing a kept one of the same name.</summary>
        public void AddAccount(GameAccount account)
        {
            GameAccount old = GetAccountByName(account.AccountName);
            if (old != null)
            {
                // Replacing in place keeps the account's position, and so its place in the saved
                // name order.
                GameAccounts[GameAccounts.IndexOf(old)] = account;
                if (RecentAccount == old)
                {
                    RecentAccount = account;
                }
            }
            else
            {
                GameAccounts.Add(account);
            }
        }

        /// <summary>The registered account takes the place of the device's guest (temporary) account.</summary>
        public void BindTempAccount(GameAccount account)
        {
            // Only the first temporary account found is replaced; any other temporary one stays in
            // the list.
            GameAccount temp = GameAccounts.Find(a => a.Temp);
            account.Binded = true;
            account.Temp = false;
            if (temp == null)
            {
                AddAccount(account);
                return;
            }
            account.RecentServer = temp.RecentServer;
            account.RecentRole = temp.RecentRole;
            account.New = temp.New;
            GameAccounts[GameAccounts.IndexOf(temp)] = account;
            // The guest's record is gone at once. Until Save rewrites the name list, a reload
            // would still read its name, find no record and skip it.
            PlayerPrefs.DeleteKey(GameAccount.PrefsKey(temp.AccountName));
            if (RecentAccount == temp)
            {
                RecentAccount = account;
            }
        }

        public void Save()
        {
            // RecentAccount may have been set to an object outside the list; adding it makes sure
            // its record and name are written.
            if (RecentAccount != null && !string.IsNullOrEmpty(RecentAccount.AccountName) && !GameAccounts.Contains(RecentAccount))
            {
                AddAccount(RecentAccount);
            }
            List<string> names = new List<string>();
            foreach (GameAccount account in GameAccounts)
            {
                account.SaveToPrefs();
                names.Add(account.AccountName);
            }
            // The whole list is rewritten, so a name dropped from GameAccounts leaves the list,
            // while its record key stays unless BindTempAccount removed it.
            PlayerPrefs.SetString(AccountsKey, string.Join("\n", names.ToArray()));
            PlayerPrefs.SetString(RecentKey, RecentAccount == null ? string.Empty : RecentAccount.AccountName);
            PlayerPrefs.Save();
        }
    }
}
