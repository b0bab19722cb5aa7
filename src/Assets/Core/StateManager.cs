/*
 * Keeps a stack of game states and drives their lifecycle calls: OnEnter, OnOverlap when covered,
 * OnResume when uncovered, and OnExit. States are created by reflection from StatesRoot plus a
 * name. CacheState keeps one reusable instance per name, while uncached names get a fresh instance
 * on each request. Intialize must run before anything else, because the collections stay null
 * until then. Update ticks every state on the stack, not only the top one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Assets.Core.Helper;

namespace Assets.Core
{	
	public class StateManager
	{
		public static readonly StateManager Instance = new StateManager();
	
		private StateManager ()
		{
		
		}
		
		private Dictionary<string, IState> _stateCache;
		
		private Stack<IState> _currentState;
		
		private string _currentStateName;
		
		public void Intialize()
		{
			_stateCache = new Dictionary<string, IState>();
			_currentState = new Stack<IState>();
		}
		
		public void Dispose()
		{
			foreach (IState state in _currentState)
			{
				state.OnExit();
			}	
			_currentState.Clear();
			_stateCache.Clear();
		}
		
		private string _statesRoot;
		
		public string StatesRoot
		{
			get { return _statesRoot; }
			// Appends the separator, so setting "Game.States" and then asking for "Login" builds
			// "Game.States.Login".
			set { _statesRoot = value + "."; }
		}
		
		/// <summary>
		/// Throws on a duplicate name. Later ChangeState and PushState calls for this name reuse
		/// the cached instance.
		/// </summary>
		public void CacheState(string name)
		{
			if(_stateCache.ContainsKey(name))
			{
				throw new GameException("state:" + name + " repeat registed");
			}
			
			IState state = CreateState(name);
		
			_stateCache[name] = state;
		}
		
		//create by reflection
		private IState CreateState(string name)
		{				
			string fullName = this.StatesRoot+name;
				
			Assembly assembly = Assembly.GetExecutingAssembly();
				
			// The match ignores case. The result is null when no such type exists in this assembly
			// or when the type is not an IState.
			IState itfS = assembly.CreateInstance(fullName, true) as IState;
			if (itfS == null)
			{
				throw new GameException("Unknown State Type: " + fullName);
			}
			return itfS;
		}
		
		public void UncacheState(string name)
		{
			_stateCache.Remove(name);
		}
		
		public IState CurrentState()
		{
			return _currentState.Count == 0 ? null : _currentState.Peek();
		}
		
		public string CurrentStateName
		{
			get
			{
				IState state = CurrentState();
				return state == null ? string.Empty : state.Name();
			}
		}
		
		/// <summary>
		/// Searches the whole stack, not just the top.
		/// </summary>
		public bool ContainState(string name)
		{
			foreach (IState state in _currentState)
			{
				if (state.IsState(name))
					return true;
			}
			return false;
		}
	
		private IState GetState(string name)
		{
			if(_stateCache.ContainsKey(name))
			{
				return _stateCache[name];
			}
			
			return CreateState(name);
		}       
		
		/// <summary>
		/// The same-state check only triggers for cached states, since an uncached name yields a
		/// new instance each time. If OnEnter throws GameException, the new state is removed and
		/// the previous one is entered again and put back. Other exception types propagate with the
		/// new state left on the stack.
		/// </summary>
		public void ChangeState(string name)
		{			
			IState from = CurrentState ();
			IState to = GetState(name);
			
			if (from != null)
			{
				if (from == to)
				{
					throw new GameException("change to a same state: " + name);
				}
			
				from.OnExit();
				_currentState.Pop ();
			}
			
			_currentState.Push (to);
			
			_currentStateName = name;
			
			try 
			{
				to.OnEnter();
			}
			catch (GameException e)
			{
				_currentState.Pop();
				if (from != null)
				{
					from.OnEnter();
					_currentState.Push(from);
				}
				Debug.LogError("Change State Error." + name + " with: " + e.Message);
			}
		}
		
		/// <summary>
		/// The covered state stays on the stack; if the new one fails with GameException, it is
		/// popped and the covered state gets OnResume.
		/// </summary>
		public void PushState(string name)
		{
			IState from = CurrentState();
			IState to = GetState(name);
			
			//forward notify
			if (from != null)
			{
				if (from == to)
				{
					throw new GameException("push a same state with top: " + name);
				}
				from.OnOverlap();
			}
			
			_currentState.Push (to);
			_currentStateName = name;
			try
			{
				to.OnEnter();
			}
			catch (GameException e)
			{
				_currentState.Pop();
				if (from != null)
				{
					from.OnResume();
				}
				Debug.LogError("Change State Error." + name + " with: "+ e.Message);
			}
		}
		
		/// <summary>
		/// The state that becomes the new top receives OnResume.
		/// </summary>
		public void PopState()
		{
			IState from = CurrentState();
			if (from == null)
			{
				throw new GameException("pop a empty stack");
			}
			
			//current notify
			from.OnExit();
			_currentState.Pop();
			
			//after notify
			from = CurrentState();
			if (from != null)
			{
				from.OnResume();
			}
		}
		
		public void PopToState(string name)
		{
			PopToState(name, true);
		}
		/// <summary>
		/// Exits and pops states until one matches the name; that state is resumed only if
		/// something above it was popped. If none matches, the stack ends up empty.
		/// </summary>
		private void PopToState(string name, bool resume)
		{
			int count = _currentState.Count;
			while (_currentState.Count > 0)
			{
				IState state = _currentState.Peek();
				if (state.IsState(name))
				{
					if (count != _currentState.Count && resume)
					{
						state.OnResume();
					}
					break;
				}
				else
				{
					state.OnExit();
					_currentState.Pop();
				}
			}
		}
		
	    /// <summary>
	    /// Stores the frame of the last run, so repeated calls within one frame do nothing.
	    /// </summary>
	    private int popAllStateCount = -1;
		public void PopAllState()
		{
		    if (popAllStateCount == Time.frameCount)
		        return;

            popAllStateCount = Time.frameCount;
			// The null check lets this run before Intialize without throwing.
			while(_currentState != null && _currentState.Count > 0)
			{
				IState state = _currentState.Peek();
				state.OnExit();
				_currentState.Pop();
			}
		}
		
		public void Update()
		{
			// Iterates a snapshot, top first, so states may push or pop during their own Update.
			foreach (IState state in _currentState.ToArray())
			{
				state.Update();
			}
		}
	}
}
