/*
 * Shows timed subtitles on a UILabel. In picks the label from the targets, looks up a localized
 * string by key and parses it into at most five records, each of the form "start|end|text" with
 * times in seconds. Update, called every frame, advances a clock from zero. It shows a record's
 * text once its start time passes and clears the label once its end time passes. After the last
 * record ends it raises Finished.
 */
using UnityEngine;
using System;

[NodeCopyright("Copyright 2011 by Detox Studios LLC")]
[NodeHelp("http://www.uscript.net/docs/index.php?title=Node_Reference_Guide#Play_Animation")]
[FriendlyNameAttribute("Play Subtitle",
                "Play Subtitle.")]
[NodeAuthor("Detox Studios LLC", "http://www.detoxstudios.com")]
[NodePath("Actions/Animation")]
[NodeToolTip("Play the specified animation on the target object.")]
public class uScriptAct_PlaySubtitle : uScriptLogic
{
    public delegate void uScriptEventHandler(object sender, System.EventArgs args);

    /// <summary>
    /// Play animation on the specified target GameObject(s).
    /// </summary>
    /// <param name="Target">The target GameObject(s) to play the animation on.</param>
    /// <param name="Subtitle">The subtitle string.</param>
    public void In([FriendlyNameAttribute("Target", "The target GameObject(s) to play the animation on.")] GameObject[] Target, 
                   [FriendlyNameAttribute("Subtitle", "The subtitle string.")] string Subtitle)
    {
		// Every non-null target overwrites the label, so the last one wins.
		foreach (GameObject go in Target)
		{
			if (go != null)
			{
				_subtitleObj = go.GetComponent<UILabel>();
			}
			else
			{
				uScriptDebug.Log("The specified Target in valide.", uScriptDebug.Type.Warning);
			}
		}
		
		string count = Localization.GetString(Subtitle);
		char[] sep1 = { '_' };
		char[] sep2 = { '|' };
		// With a count of 5, any '_' beyond the fourth stays inside the fifth record;
		// "0|2|Hi_2.5|4|Bye" gives two records.
		string[] records = count.Split(sep1, 5);
		_scripts = new Script[records.Length];
		for (int i = 0; i < records.Length; ++i)
		{
			string record = records[i];
			// A count of 3 lets subtitle text contain '|'.
			string[] line = record.Split(sep2, 3);
			// Records without three fields keep defaults: start 0, end 0 and null text.
			if (line.Length == 3)
			{
				_scripts[i].Start = float.Parse(line[0]);
				_scripts[i].End = float.Parse(line[1]);
				_scripts[i].Text = line[2];
			}
		}
		
		_currentIndex = -1;
		_nextIndex = 0;
		_currentTime = 0f;
		_finished = false;
    }
	public void Update()
	{
		if (_finished)
		{
			return;
		}
		
		_currentTime += Time.deltaTime;
		// A non-negative _currentIndex means a record is on screen; -1 means waiting for
		// _nextIndex to start.
		if (_currentIndex >= 0)
		{
			if (_scripts[_currentIndex].End <= _currentTime)
			{
				_subtitleObj.text = string.Empty;
				
				// For records (0,2) and (2.5,4), "Hi" clears at 2s and _nextIndex becomes 1, "Bye"
				// shows at 2.5s, and at 4s _nextIndex reaches 2, which ends playback.
				_nextIndex = _currentIndex + 1;
				if (_nextIndex >= _scripts.Length)
				{
					_finished = true;
					if (null != Finished)
                	{
                    	Finished(this, new EventArgs());
                	}
					return;
				}
				
				_currentIndex = -1;
			}
		}
		else
		{
			if (_scripts[_nextIndex].Start <= _currentTime)
			{
				_currentIndex = _nextIndex;
				_subtitleObj.text = _scripts[_nextIndex].Text;
			}
		}
	}
	
	/// <summary>
	/// Being a struct, the array elements are written in place by In.
	/// </summary>
	private struct Script
	{
		public float Start;
		public float End;
		public string Text;
	}
	
	UILabel _subtitleObj;
	Script[] _scripts;
	int _currentIndex;
	int _nextIndex;
	float _currentTime;
	/// <summary>
	/// Starting as true keeps Update idle until In has run.
	/// </summary>
	bool _finished = true;
	
	[FriendlyNameAttribute("Finished")] 
    public event uScriptEventHandler Finished;
	
	public bool Out
	{
		get
		{
			return true;
		}
	}
}
