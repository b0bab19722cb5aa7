/*
 * Runs the role-creation screen: it waits for the camera intro, lets the player pick a slot and
 * gender by swipe or tap, checks a name and asks the server to create the role. It then plays the
 * skill animation and sends a nation choice before showing a waiting note. UpdateAnimation acts as
 * a small state machine on _zoomin and _zoomout, and it switches panels only while none of the
 * three named camera clips is playing. Server replies arrive through handlers registered on
 * GameOnlineManager.MainConnection for commands 12004, 12005 and 12009. Each handler unregisters
 * itself, and OnDestroy unregisters all three.
 */
using UnityEngine;
using System.Text;
using Assets.Core.Network;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic;
using CProto;

public class CreateRoleUI : MonoBehaviour 
{
	public UIInput NameInput;
	public GameObject SelectRoleUI;
	public GameObject CreateNoteUI;
	public GameObject OcupationDescription;
	public UILabel CreateNoteText;
	
	public CreateRoleItem[]	RoleItems;
	
	/// <summary>
	/// Dot suffixes for the waiting note, one step per second. The index is the elapsed seconds
	/// modulo 4, so 6 seconds picks "..".
	/// </summary>
	private static string[] surfix = new string[]{string.Empty, ".", "..", "..."};
	
	public static CreateRoleUI Instance;
	private int _roleID = 0;
	private int _nationID = 0;
	private	string _recommendMaleName;
	private	string _recommendFemaleName;
	private bool _setOcupation = true;
	/// <summary>
	/// Set once the player submits the name field or asks for a random name. From then on,
	/// RecommendName no longer overwrites the field.
	/// </summary>
	private bool _inputSubmitted = false;
	
	private bool _zoomin = false;	
	private bool _zoomout = false;
	private bool _touched;	
	private int _startScecond;
	private Animation _cameraAnim;
	private MotionBlur _cameraBlur;
	private Vector3 _touchPos;
	
	public string RecommendMaleName
	{
		set
		{
			_recommendMaleName = value;
		}
	}
	
	public string RecommendFemaleName
	{
		set
		{
			_recommendFemaleName = value;
		}
	}
	
	public int RecommendOcupation
	{
		set;
		get;
	}
	
	void OnDestroy()
	{
		if (GameOnlineManager.MainConnection != null)
		{
			GameOnlineManager.MainConnection.UnregisterMsg(12004, OnNewRoleRsp);
			GameOnlineManager.MainConnection.UnregisterMsg(12005, OnSetNationRsp);
			GameOnlineManager.MainConnection.UnregisterMsg(12009, OnRandomNameRsp);
		}
		Instance = null;
	}
	
	void Awake()
	{
		Instance = this;
	}

	void Start () 
	{		
		_cameraAnim = Camera.main.animation;
		_cameraBlur = Camera.main.GetComponent<MotionBlur>();
		
		SelectRoleUI.SetActive(false);
		CreateNoteUI.SetActive(false);
		// The int overload of Random.Range excludes 100, so values 51 to 99 pick male (1) and 1 to
		// 50 pick female (2).
		CreateRoleItem.SelectedGender = UnityEngine.Random.Range(1, 100) > 50 ? 1 : 2;
		
		_cameraBlur.enabled = true;
		_zoomin = true;
	}
	
	void Update()
	{
		UpdateAnimation();
		UpdateInput();
	}
	
	void UpdateInput()
	{		
		if (SelectRoleUI.activeInHierarchy)
		{
			if (InputEx.exTouchCount() == 1)
			{
				InputEx.TouchEx t = InputEx.exGetTouch(0);
				if (t.phase == TouchPhase.Began)
				{
					_touchPos = t.position;
					_touched = true;
				}
				else if (t.phase == TouchPhase.Moved)
				{
					if (_touched)
					{
						// Moving the touch more than 30 pixels left advances to the next slot, but
						// only from index 0 or 1, so the third slot is the last one reached.
						// _touched is cleared so that one touch makes at most one move.
						if (_touchPos.x - t.position.x > 30f)
						{
							_touched = false;
							int currentSel = -1;
							for (int i = 0; i < RoleItems.Length; ++i)
							{
								if (CreateRoleItem.SelectedItem == RoleItems[i])
								{
									currentSel = i;
									break;
								}
							}
							if (currentSel >= 0 && currentSel < 2)
							{
								currentSel ++;
								RoleItems[currentSel].OnClick();
							}
						}
						else if (t.position.x - _touchPos.x > 30f)
						{
							// Moving the touch right steps back to the previous slot, unless the
							// first slot or no slot is selected.
							_touched = false;
							int currentSel = -1;
							for (int i = 0; i < RoleItems.Length; ++i)
							{
								if (CreateRoleItem.SelectedItem == RoleItems[i])
								{
									currentSel = i;
									break;
								}
							}
							if (currentSel > 0)
							{
								currentSel --;
								RoleItems[currentSel].OnClick();
							}
						}
					}
				}
				else if (t.phase == TouchPhase.Ended)
				{
					// A touch that ends without turning into a swipe counts as a tap. The
					// LoginRole ID of whatever the ray hits is offered to each slot until one
					// claims it.
					if (_touched)
					{
						_touched = false;
						
						Ray ray = Camera.main.ScreenPointToRay(t.position);
						RaycastHit hit;
						
						if (Physics.Raycast(ray, out hit))
						{
							LoginRole role = hit.collider.gameObject.GetComponent<LoginRole>();
							if (role)
							{
								foreach (CreateRoleItem ri in RoleItems)
								{
									if (ri.SelectRole(role.RoleID))
										return;
								}
							}
						}
					}
				}
			}
		}
	}
	
	void UpdateAnimation()
	{
		if (_cameraAnim)
		{
			// Motion blur stays on while a camera clip plays. The state changes below happen only
			// once the camera is idle.
			if (_cameraAnim.IsPlaying("denglu-camera-left") ||
				_cameraAnim.IsPlaying("denglu-camera-right") ||
				_cameraAnim.IsPlaying("denglu-camera-middle"))
			{
				_cameraBlur.enabled = true;
			}
			else 
			{
				_cameraBlur.enabled = false;
				if (_zoomin)
				{
					_zoomin = false;
					SelectRoleUI.SetActive(true);
					CreateNoteUI.SetActive(false);
					OcupationDescription.SetActive(false);
				}
				else if (_zoomout)
				{
					if (SelectRoleUI.activeInHierarchy)
					{			
						SelectRoleUI.SetActive (false);
					}
					
					// SetNation waits for the showD skill clip to end. Because SetNation clears
					// _zoomout, the nation request goes out only once.
					if (!CreateRoleItem.IsPlayingSkillAnim())
					{
						SetNation();
					}
				}
				else
				{
					if (CreateNoteUI.activeInHierarchy)
					{
						// Both times are truncated to whole seconds, so the suffix changes once
						// per elapsed second.
						int seconds = (int)Time.realtimeSinceStartup - _startScecond;
						string note = Localization.GetString("login_role_create_note") + 
							surfix[seconds % surfix.Length];
						CreateNoteText.text = note;
					}
				}
			}
		}
	}
	
	public void ShowUI(bool show)
	{
		if (gameObject.activeInHierarchy == show)
			return;
		
		gameObject.SetActive(show);
		if (!show)
		{
			return;
		}
	}
	
	
	void RadomName() 
	{
		_inputSubmitted = true;
		CMD_RAND_ROLE_NAMECS csNewRole = new CMD_RAND_ROLE_NAMECS();
		csNewRole.Cmd = 12009;
		
		// Role IDs below 4 count as male here and send 1; any other ID sends 0. RecommendName uses
		// the same split.
		csNewRole.m_bSex = (byte)(_roleID < 4 ? 1 : 0);
				
		GameOnlineManager.MainConnection.SendMsg(csNewRole);
		GameOnlineManager.MainConnection.RegisterMsg(12009, OnRandomNameRsp);
	}
	
	void OnRandomNameRsp(ref byte[] data, int msgLen)
	{
		GameOnlineManager.MainConnection.UnregisterMsg(12009, OnRandomNameRsp);
		
		CMD_RAND_ROLE_NAMESC scRandNameRsp = new CMD_RAND_ROLE_NAMESC();
		scRandNameRsp.Decode(ref data, 0, msgLen);
		
		NameInput.label.text = Encoding.UTF8.GetString(scRandNameRsp.m_szName);
	}
	
	void RecommendName()
	{
		if (_inputSubmitted)
		{
			return;
		}
		bool male = _roleID < 4;
		NameInput.label.text = male ? _recommendMaleName : _recommendFemaleName;
	}
		
	void InputOnSubmit()
	{
		_inputSubmitted = true;
	}
	
	public void OnClose()
	{
		LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
	}
	
	void OnCreate()
	{
		Debug.Log("request create role: " + NameInput.label.text);
		
		// _roleID stays 0 until a slot with a gender is chosen, because SelectedRoleID returns 0
		// until then.
		if (_roleID <= 0)
		{
			UIMsgCenter.Warning(Localization.GetString("login_needocupation"));
			return;
		}
		string name = NameInput.label.text.Trim();
		// The limits are checked on GetStringCharLen's count for the trimmed name. A count below 1
		// or above 20 is rejected.
		int len = name.GetStringCharLen();
		if ( len < 1)
		{
			UIMsgCenter.Warning(Localization.GetString("login_rolename_tooshort"));
			return;
		}
		else if (len > 20)
		{
			UIMsgCenter.Warning(Localization.GetString("login_rolename_toolong"));
			return;
		}		
		if (name.HasBadWord())
		{
			UIMsgCenter.Warning(Localization.GetString("login_rolename_badword"));
			return;
		}
		
		CMD_NEWROLECS csNewRole = new CMD_NEWROLECS();
        csNewRole.m_dwRoleBaseID = (uint)_roleID;
		// The trimmed name that was validated is what gets sent.
		csNewRole.m_szName = Encoding.UTF8.GetBytes(name);
		csNewRole.m_szName_arraylen = (byte)csNewRole.m_szName.Length;
		csNewRole.Cmd = 12004;
		csNewRole.Crypted = 0;
		
		GameOnlineManager.MainConnection.SendMsg(csNewRole);
		GameOnlineManager.MainConnection.RegisterMsg(12004, OnNewRoleRsp);
		
		UIMsgCenter.WaitForNetMsg(12004, 2.0f, 60.0f);
	}
	
	void OnNewRoleRsp(ref byte[] data, int msgLen)
	{
		GameOnlineManager.MainConnection.UnregisterMsg(12004, OnNewRoleRsp);
		
		CMD_NEWROLESC scNewRoleRsp = new CMD_NEWROLESC();
		scNewRoleRsp.Decode(ref data, 0, msgLen);
		// Result 0 starts the zoom-out path, which UpdateAnimation finishes by calling SetNation.
		// Results 1 and 2 map to the bad-word and duplicate-name warnings, and any other value
		// gets the generic failure warning.
		if (scNewRoleRsp.m_nResult == 0)
		{
			Debug.Log("Create role success.");
			
			_cameraBlur.enabled = true;
			_zoomout = true;
			CreateRoleItem.ShowSkillAnim();
			
			System.Random rd = new System.Random();
			// System.Random.Next excludes its upper bound, so the nation ID is 1 to 5.
			_nationID = rd.Next(1, 6);
		}				
		else if (scNewRoleRsp.m_nResult == 1)
		{
			UIMsgCenter.Warning(Localization.GetString("login_rolename_badword"));
		}
		else if (scNewRoleRsp.m_nResult == 2)
		{
			UIMsgCenter.Warning(Localization.GetString("login_rolename_repeat"));
		} 
		else
		{
			UIMsgCenter.Warning(Localization.GetString("login_role_create_fail"));
		}
	}
	
	public void OnSelectRole()
	{
		if (CreateRoleItem.SelectedItem)
		{
			_roleID = CreateRoleItem.SelectedItem.SelectedRoleID();
			RecommendName();
		}
	}
	 
	void OnReturn()
	{
		StateManager.Instance.PopAllState();
		StateManager.Instance.PushState("PreloadState");
	}
	
	void SetNation()
	{
		_zoomout = false;
		CMD_CHOOSE_COUNTRYCS csChooseNation = new CMD_CHOOSE_COUNTRYCS();
		csChooseNation.m_dwCountryID = (uint)_nationID;
		csChooseNation.Cmd = 12005;
		
		GameOnlineManager.MainConnection.SendMsg(csChooseNation);
		GameOnlineManager.MainConnection.RegisterMsg(12005, OnSetNationRsp);
		UIMsgCenter.WaitForNetMsg(12005, 2.0f, 60.0f);

	}
	
	void OnSetNationRsp(ref byte[] data, int msgLen)
	{
		GameOnlineManager.MainConnection.UnregisterMsg(12005, OnSetNationRsp);
		
		CMD_CHOOSE_COUNTRYSC scSetNationRsp = new CMD_CHOOSE_COUNTRYSC();
		scSetNationRsp.Decode(ref data, 0, msgLen);
		
		if (scSetNationRsp.m_nResult == 0)
		{	
			// The start second is recorded only when the note first appears, so the dot cycle
			// isn't restarted.
			if (!CreateNoteUI.activeInHierarchy)
			{
				CreateNoteUI.SetActive(true);
				_startScecond = (int)Time.realtimeSinceStartup;
			}
		}
		else
		{
			// On failure the selection panel returns and the note is hidden, so the selection
			// screen can be used again.
			UIMsgCenter.Warning(Localization.GetString("login_role_create_fail"));
			if (!SelectRoleUI.activeInHierarchy)
			{
				SelectRoleUI.SetActive (true);
			}
			if (CreateNoteUI.activeInHierarchy)
			{
				CreateNoteUI.SetActive (false);
			}
		}
	}
}
