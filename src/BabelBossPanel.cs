using UnityEngine;
using Assets.Core;

/// <summary>
/// Shows the model of the current floor's monster group (MonsterGroupData.resPath) under
/// BossRoot; DestroyBoss removes it after a win, a loss or the last floor.
/// </summary>
public class BabelBossPanel : MonoBehaviour
{
    public Transform BossRoot;

    private GameObject _boss;
    private string _bossPath;

    public void RefreshPanel(string resPath)
    {
        if (_boss != null && _bossPath == resPath)
            return;
        DestroyBoss();
        GameObject prefab = PrefabCache.Instance.Load(resPath);
        if (prefab != null)
        {
            _boss = Object.Instantiate(prefab) as GameObject;
            _boss.transform.parent = BossRoot;
            _boss.transform.localPosition = Vector3.zero;
            _boss.transform.localRotation = Quaternion.identity;
            _boss.transform.localScale = Vector3.one;
            _bossPath = resPath;
        }
    }

    public void DestroyBoss()
    {
        if (_boss != null)
        {
            Object.Destroy(_boss);
            _boss = null;
        }
        _bossPath = null;
    }
}
