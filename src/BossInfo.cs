/*
 * Keeps the boss name and health in static fields, so the setters work even while no panel is
 * active. The enabled instance registers itself and redraws, and the setters redraw it at once
 * when it is present.
 */
using UnityEngine;

public class BossInfo : MonoBehaviour
{
	public static BossInfo Instance;

	private static string _bossName;
	private static float _curHp;
	private static float _maxHp;

	public UILabel Name;
	public UISlider HP;

	void Awake()
	{
		_curHp = 1f;
		_maxHp = 1f;
	}

	void OnEnable()
	{
		Instance = this;
		UpdateName();
		UpdateHp();
	}

	void OnDisable()
	{
		Instance = null;
	}

	public static void SetBossName(string strName)
	{
		_bossName = strName;
		if (Instance != null)
		{
			Instance.UpdateName();
		}
	}

	public static void SetBossHP(int CurHP, int maxHP)
	{
		_curHp = CurHP;
		_maxHp = maxHP;
		if (Instance != null)
		{
			Instance.UpdateHp();
		}
	}

	private void UpdateName()
	{
		Name.text = _bossName;
	}

	private void UpdateHp()
	{
		// The slider shows the health fraction, e.g. 300 of 1200 gives 0.25.
		HP.sliderValue = _curHp / _maxHp;
	}
}
