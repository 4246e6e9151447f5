/*
 * Recognises flicks and direction-code gestures from raw touches and forwards them, along with
 * touch and drag events, to registered listeners. LateUpdate runs a state machine: Waiting records
 * each new finger (ids 0 to 4) and appends a direction code per frame, Tracking keeps appending
 * until a finger goes quiet or a touch is cancelled, and Analyize trims the codes and emits a
 * flick or a gesture string before Reset clears the fingers. Every event uses one pattern:
 * listeners, kept in descending priority, are searched by reflection for a public method named
 * after the event, and the first to return true blocks the rest. Start disables the component, so
 * nothing is recognised until SetBlock(false).
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

public class TouchManager : MonoBehaviour
{
	/// <summary>
	/// Set in Start; the instance property hides it while a scene load is in progress.
	/// </summary>
	private static TouchManager s_Instance = null;

	public bool inputBlocked = false;
	
	/// <summary>
	/// Per-finger arrays indexed by fingerId; touches with ids 5 and above are skipped by the
	/// recognition loops.
	/// </summary>
	private bool[] _bolFingerDown = new bool[5];
	private Vector2[] _vecFingerDownPosition = new Vector2[5];
	private Vector2[] _vecFingerCurrentPosition = new Vector2[5];
	private Vector2[] _vecFingerLastPosition = new Vector2[5];
	/// <summary>
	/// Has no assignment in this class and so holds 0; each timeout comparison against it passes
	/// once Time.time has advanced.
	/// </summary>
	private float _fltTouchDelta;
	private TouchState _state;
	private float _fltLastTouchTime;
	private float[] _fltFingerLastTouchTime = new float[5];

	/// <summary>
	/// Per finger, one code per processed frame: 1 to 8 for a movement, 0 when the position
	/// equalled the stored last position.
	/// </summary>
	private List<int>[] _intFingerTracking = new List<int>[5];

	private bool _bolZoomRot;

	private List<TouchListener> _listeners;
	
	void Start()
	{
		Input.multiTouchEnabled = true;
		for (int intIndex = 0; intIndex < 5; intIndex++)
			_intFingerTracking[intIndex] = new List<int>();
		
		_listeners = new List<TouchListener>(); 

		s_Instance = this;

		enabled = false;
	}


	public static TouchManager instance
	{
		// Returns null while SceneLoadFunctions.LoadStarted is set, so callers must null-check
		// during loads.
		get { return SceneLoadFunctions.LoadStarted ? null : s_Instance; }
	}
	
	public void SetBlock(bool b)
	{
		// Blocking disables the component, which stops LateUpdate; the state and recorded fingers
		// are kept and resume on unblock.
		enabled = !b;
	}
	
	public void LateUpdate()
	{
		if (SceneLoadFunctions.LoadStarted) return;
		
		int intTouches = Input.touchCount;
		Touch[] touches = Input.touches;
		switch (_state)
		{
		case TouchState.Reset:
			ResetTouchState();
			break;
		case TouchState.Waiting:
			for (int intIndex = 0; intIndex < intTouches; intIndex++)
			{
				// OnTouch is dispatched once per touch per frame, before the fingerId filter, so
				// touches from fingers 5 and up still reach listeners.
				OnTouch();
				
				Touch touch = touches[intIndex];

				if (touch.fingerId >= 5) continue;

				if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
				{
					// A finger not yet marked down starts here: down, current and last positions
					// all take the touch point, and the shared time starts the Waiting timeout.
					if (_bolFingerDown[touch.fingerId] == false)
					{
						_bolFingerDown[touch.fingerId] = true;
						_vecFingerDownPosition[touch.fingerId] = touch.position;
						_vecFingerCurrentPosition[touch.fingerId] = touch.position;
						_vecFingerLastPosition[touch.fingerId] = touch.position;
						_fltFingerLastTouchTime[touch.fingerId] = Time.time;
						_fltLastTouchTime = Time.time;
					}
					else
					{
						if (_bolFingerDown[touch.fingerId])
						{
							Vector2 vecCurrentPosition = touch.position;
							// Last takes the old current before current takes the new point, so
							// later codes span two samples: at p2 the angle is measured from p0,
							// at p3 from p1.
							if (vecCurrentPosition != _vecFingerLastPosition[touch.fingerId])
							{
								float fltAngle = GetAngle(touch.position, _vecFingerLastPosition[touch.fingerId]);
								int intDirection = GetDirection(fltAngle);
								_intFingerTracking[touch.fingerId].Add(intDirection);
								_vecFingerLastPosition[touch.fingerId] = _vecFingerCurrentPosition[touch.fingerId];
								_vecFingerCurrentPosition[touch.fingerId] = vecCurrentPosition;
							}
							else
							{
								_intFingerTracking[touch.fingerId].Add(0);
							}
							
							_fltFingerLastTouchTime[touch.fingerId] = Time.time;
						}
					}
				}
				else
				{
					// A lift during Waiting logs one final code and moves to analysis; break
					// leaves the touch loop, so the remaining touches are not read this frame.
					if (touch.phase == TouchPhase.Ended)
					{
						_vecFingerLastPosition[touch.fingerId] = _vecFingerCurrentPosition[touch.fingerId];
						_vecFingerCurrentPosition[touch.fingerId] = touch.position;
						_fltFingerLastTouchTime[touch.fingerId] = Time.time;

						Vector2 vecCurrentPosition = touch.position;
						if (vecCurrentPosition != _vecFingerLastPosition[touch.fingerId])
						{
							float fltAngle = GetAngle(touch.position, _vecFingerLastPosition[touch.fingerId]);
							int intDirection = GetDirection(fltAngle);
							_intFingerTracking[touch.fingerId].Add(intDirection);
						}
						else
						{
							_intFingerTracking[touch.fingerId].Add(0);
						}
						
						_state = TouchState.Analyize;
						break;
					}
				}

				// Waiting ends once the time since the latest new finger exceeds _fltTouchDelta;
				// Tracking is entered only if finger 1 is not down, otherwise the state stays
				// Waiting.
				if (Time.time - _fltLastTouchTime > _fltTouchDelta) 
				{
					if (_bolFingerDown[1] == false)
						_state = TouchState.Tracking;

					break;
				}
			}
			break;
		case TouchState.Tracking:
			for (int intIndex = 0; intIndex < intTouches; intIndex++)
			{
				OnTouch();
				
				Touch touch = touches[intIndex];
				if (touch.fingerId >= 5) continue;

				// Any cancelled touch abandons the recognition and returns, skipping the timeout
				// check below.
				if (touch.phase == TouchPhase.Canceled)
				{
					_state = TouchState.Reset;
					return;
				}
				
				// Ended touches get no special case here: a lifted finger stays marked down, stops
				// refreshing its time, and the timeout below ends Tracking.
				if (touch.phase != TouchPhase.Canceled && _bolFingerDown[touch.fingerId])
				{
					Vector2 vecCurrentPosition = touch.position;
					if (vecCurrentPosition != _vecFingerLastPosition[touch.fingerId])
					{
						float fltAngle = GetAngle(touch.position, _vecFingerLastPosition[touch.fingerId]);
						int intDirection = GetDirection(fltAngle);
						_intFingerTracking[touch.fingerId].Add(intDirection);
						_vecFingerLastPosition[touch.fingerId] = _vecFingerCurrentPosition[touch.fingerId];
						_vecFingerCurrentPosition[touch.fingerId] = vecCurrentPosition;
					}
					else
					{
						_intFingerTracking[touch.fingerId].Add(0);
					}
					
					_fltFingerLastTouchTime[touch.fingerId] = Time.time;
				}
			}

			if (_bolFingerDown[1] == false && _bolFingerDown[0] == true && _bolFingerDown[1] == true && _bolFingerDown[2] == false)
			{
				Vector2 lastLength = _vecFingerLastPosition[1] - _vecFingerLastPosition[0];
				Vector2 curLength = _vecFingerCurrentPosition[1] - _vecFingerCurrentPosition[0];
				Vector2 lastLengthDir = lastLength / lastLength.magnitude;
				Vector2 curLengthDir = curLength / curLength.magnitude;

				float dotResult = lastLength.magnitude - curLength.magnitude;
				float dotResult2 = Vector2.Dot(lastLengthDir, curLengthDir);

				Vector2 center = _vecFingerCurrentPosition[0] + curLength * 0.5f;

				_bolZoomRot = true;
			}

			// Any down finger idle longer than _fltTouchDelta ends Tracking; with _bolZoomRot set
			// the data is dropped through Reset instead of analysed.
			for (int intIndex = 0; intIndex < 5; intIndex++)
			{
				if (_bolFingerDown[intIndex] && Time.time - _fltFingerLastTouchTime[intIndex] > _fltTouchDelta) 
				{
					if (_bolZoomRot)
					{
						_bolZoomRot = false;
						_state = TouchState.Reset;
						
					}
					else
					{
						_state = TouchState.Analyize;
					}
					
					
				}
			}
			break;
		case TouchState.Analyize:
			int intAvailableResult = 0;
			// Each down finger's current position becomes its final point and its codes are
			// trimmed; intAvailableResult counts these fingers for the flick.
			for (int intIndex = 0; intIndex < 5; intIndex++)
			{
				if (_bolFingerDown[intIndex])
				{					
					_vecFingerLastPosition[intIndex] = _vecFingerCurrentPosition[intIndex];
					CleanFinger(intIndex);

					intAvailableResult ++;
				}
			}
			
			int intLength = -1;
			int intMagnatude = -1;
			Vector2 vecPosition = new Vector2(-1, 0);
			Vector2 vecDirection = new Vector2(-1, 0);
			int intResultDirection = 0;
			
			for (int intIndex = 0; intIndex < 5; intIndex++)
			{
				if (_bolFingerDown[intIndex])
				{
					// Fingers are combined by running pairwise averages, so later fingers weigh
					// more: lengths 10, 20 and 30 give (10+20)/2=15, then (15+30)/2=22 with
					// integer division.
					if (intLength > -1)
						intLength = (intLength + _intFingerTracking[intIndex].Count) / 2;
					else
						intLength = _intFingerTracking[intIndex].Count;


					// -1 marks the value as unset, so the first finger's distance is taken as is.
					if (intMagnatude > -1)
						intMagnatude = (intMagnatude + (int)Vector2.Distance(_vecFingerDownPosition[intIndex], _vecFingerLastPosition[intIndex])) / 2;
					else
						intMagnatude = (int)Vector2.Distance(_vecFingerDownPosition[intIndex], _vecFingerLastPosition[intIndex]);


					if (vecPosition.x > -1)
					{
						vecPosition.x = (vecPosition.x + _vecFingerDownPosition[intIndex].x) / 2;
						vecPosition.y = (vecPosition.y + _vecFingerDownPosition[intIndex].y) / 2;
					}
					else
					{
						vecPosition.x = _vecFingerDownPosition[intIndex].x;
						vecPosition.y = _vecFingerDownPosition[intIndex].y;
					}
					
					if (vecDirection.x > -1)
					{
						vecDirection.x = (vecDirection.x + _vecFingerLastPosition[intIndex].x) / 2;
						vecDirection.y = (vecDirection.y + _vecFingerLastPosition[intIndex].y) / 2;
					}
					else
					{
						vecDirection.x = _vecFingerLastPosition[intIndex].x;
						vecDirection.y = _vecFingerLastPosition[intIndex].y;
					}

					// The direction runs from the averaged down point to the averaged final point
					// and is recomputed on each pass, so only the value after the last down finger
					// is used.
					float fltAngle = GetAngle(vecDirection, vecPosition);
					intResultDirection = GetDirection(fltAngle);
				}			
			}

			// One sample or fewer means a flick. No finger down leaves intLength and intMagnatude
			// at -1, so nothing is sent.
			if (intLength <= 1)
			{
				// A flick also needs an averaged travel of more than 15 pixels; shorter ones emit
				// nothing.
				if (intMagnatude > 15)
					OnFlick(intAvailableResult, vecPosition, intResultDirection, intMagnatude);
			}
			else
			{
				// Every down finger's runs are collapsed, but the gesture string is built from
				// finger 0 only.
				for (int intIndex = 0; intIndex < 5; intIndex++)
				{
					if (_bolFingerDown[intIndex])
						SignatureFinger(intIndex);
				}

				OnGesture(FingerString(0));
			}

			_state = TouchState.Reset;
			break;
		}		
	}
	
	/// <summary>
	/// Measures P2 minus P1 against the left-pointing axis and mirrors it when P1 is not above P2,
	/// giving 0 to 360. Callers pass (new, old), so with y growing upward a move from (0,0) to
	/// (10,0) gives 360, code 7, and a move from (0,0) to (0,10) gives 90, code 1.
	/// </summary>
	private float GetAngle(Vector2 P1, Vector2 P2)
	{
		// 각도를 구한다.
		float fltAngle;
		Vector3 v3Pos1 = new Vector3(P1.x, P1.y, 0);
		Vector3 v3Pos2 = new Vector3(P2.x, P2.y, 0);	
		Vector3 v3RelPos = v3Pos2 - v3Pos1;
		Vector3 v3VecLeft = new Vector3(-1, 0, 0);
		fltAngle = Vector3.Angle(v3RelPos, v3VecLeft);
		
		if (P1.y <= P2.y)
			fltAngle = 360 - fltAngle;
		
		return fltAngle;
	}
	
	/// <summary>
	/// Eight 45-degree sectors centred on multiples of 45; under the callers' convention 1 is up, 2
	/// up-left, 3 left, 4 down-left, 5 down, 6 down-right, 7 right (wrapping through 0 and 360), 8
	/// up-right. Only an angle no comparison accepts, such as NaN, leaves -1.
	/// </summary>
	private int GetDirection(float fltAngle)
	{
		int intDirection = -1;
		
		if (fltAngle > 22.5 && fltAngle <= 67.5)
			intDirection = 8;
		else if (fltAngle > 67.5 && fltAngle <= 112.5)
			intDirection = 1;
		else if (fltAngle > 112.5 && fltAngle <= 157.5)
			intDirection = 2;
		else if (fltAngle > 157.5 && fltAngle <= 202.5)
			intDirection = 3;
		else if (fltAngle > 202.5 && fltAngle <= 247.5)
			intDirection = 4;
		else if (fltAngle > 247.5 && fltAngle <= 292.5)
			intDirection = 5;
		else if (fltAngle > 292.5 && fltAngle <= 337.5)
			intDirection = 6;
		else if (fltAngle > 337.5 || fltAngle <= 22.5)
			intDirection = 7;
		
		return intDirection;
	}
	
	/// <summary>
	/// Clears only the down flags and code lists; positions and times stay and are overwritten when
	/// a finger next goes down.
	/// </summary>
	public void ResetTouchState()
	{
		_state = TouchState.Waiting;
		_bolFingerDown[0] = false;
		_bolFingerDown[1] = false;
		_bolFingerDown[2] = false;
		_bolFingerDown[3] = false;
		_bolFingerDown[4] = false;
		
		_intFingerTracking[0].Clear();
		_intFingerTracking[1].Clear();
		_intFingerTracking[2].Clear();
		_intFingerTracking[3].Clear();
		_intFingerTracking[4].Clear();
	}
	
	/// <summary>
	/// Drops two codes from each end, then removes every code that differs from both neighbours,
	/// stepping back after each removal; the outer codes survive the second pass. Example:
	/// [1,7,7,8,7,7,3,5] trims to [7,8,7,7], then the lone 8 goes, leaving [7,7,7].
	/// </summary>
	private void CleanFinger(int id)
	{
		if (_intFingerTracking.Length == 0)
			return;
		
		if (_intFingerTracking[id].Count > 0)
			_intFingerTracking[id].RemoveAt(0);
		
		if (_intFingerTracking[id].Count > 0)
			_intFingerTracking[id].RemoveAt(_intFingerTracking[id].Count - 1);
		
		if (_intFingerTracking[id].Count > 0)
			_intFingerTracking[id].RemoveAt(0);
		
		if (_intFingerTracking[id].Count > 0)
			_intFingerTracking[id].RemoveAt(_intFingerTracking[id].Count - 1);
		
		for (int intIndex = 1; intIndex < _intFingerTracking[id].Count - 1; intIndex++)
		{
			if (_intFingerTracking[id][intIndex] != _intFingerTracking[id][intIndex - 1] 
			    && _intFingerTracking[id][intIndex] != _intFingerTracking[id][intIndex + 1])
			{
				_intFingerTracking[id].RemoveAt(intIndex);
				intIndex--;	
			}
		}
	}
	
	/// <summary>
	/// Collapses each run of equal codes to one, restarting from the front after every removal:
	/// [7,7,8,8,1] becomes [7,8,1].
	/// </summary>
	private void SignatureFinger(int id)
	{
		for (int intIndex = 1; intIndex < _intFingerTracking[id].Count; intIndex++)
		{
			if (_intFingerTracking[id][intIndex - 1] == _intFingerTracking[id][intIndex])
			{
				_intFingerTracking[id].RemoveAt(intIndex - 1);
				intIndex = 0;
			}
		}
	}
	
	/// <summary>
	/// Joins the codes from the second one on, so [7,8,1] gives "81" and a list of one code or none
	/// gives no characters.
	/// </summary>
	private string FingerString(int id)
	{
		string strResult = string.Empty;
		
		for (int intIndex = 1; intIndex < _intFingerTracking[id].Count; intIndex++)
			strResult += _intFingerTracking[id][intIndex].ToString();
		
		return strResult;
	}
	
	/// <summary>
	/// Edit distance over a table where d[i,j] is the fewest unit inserts, deletes and
	/// substitutions turning the first i characters of s into the first j of t; an empty side
	/// returns the other's length. Example: "8123" against "813" is 1.
	/// </summary>
	public int LevenshteinDistance(string s, string t)
	{
		int n = s.Length;
		int m = t.Length;
		int[,] d = new int[n + 1, m + 1];
		
		if (n == 0)
			return m;
		
		if (m == 0)
			return n;
		
		for (int intIndex = 0; intIndex <= n; d[intIndex, 0] = intIndex++);
		for (int intIndex = 0; intIndex <= m; d[0, intIndex] = intIndex++);
		for (int i = 1; i <= n; i++)
		{
			for (int j = 1; j <= m; j++)
			{
				int cost = (t[j - 1] == s[i - 1]) ? 0 : 1;
				d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
			}
		}
		return d[n, m];
	}
	
	public void AddListener(int priority, object go)
	{
		TouchListener newListener = new TouchListener();
		newListener.go = go;
		newListener.priority = priority;
		
		// Re-sorted on every add so dispatch runs highest priority first, e.g. priorities 1, 5, 3
		// become 5, 3, 1; List.Sort is not stable, so equal priorities have no fixed order.
		_listeners.Add(newListener);
		_listeners.Sort(SortListeners);
	}
	
	public void ReleaseListener(object go)
	{
		// Matches by reference and removes only the first entry; break is required because the
		// next step of a foreach over a modified list throws.
		foreach(TouchListener listener in _listeners)
		{
			if (listener.go == go)
			{
				_listeners.Remove(listener);
				break;
			}
		}
	}
	
	/// <summary>
	/// Descending order: a higher B returns 1, placing A after B.
	/// </summary>
	private int SortListeners(TouchListener A, TouchListener B)
	{
		if ( B.priority > A.priority )	return 1;
		if ( B.priority < A.priority )	return -1;
		return 0;
	}
	
	public void OnTouchFromUIManager( bool clearFlag )
	{
		// With clearFlag the recorded fingers are dropped before listeners hear the touch.
		if( clearFlag == true ) ResetTouchState();
		OnTouch();
	}
	
	/// <summary>
	/// GetMethod by name finds public methods only and throws if a listener has several overloads
	/// of that name; the result is cast to bool, so a true from a higher-priority listener blocks
	/// every later one. A callback must not add or release listeners, since the list is being
	/// enumerated.
	/// </summary>
	protected void OnTouch()
	{
		bool bolBlock = false;
		
		foreach( TouchListener listener in _listeners )
		{
			MethodInfo info = listener.go.GetType().GetMethod("OnTouch");
			if( info != null )
			{
				if (!bolBlock)
				{
					object response = info.Invoke (listener.go, null);
					bolBlock = (bool)response;
				}
			}
		}
	}
	
	public void OnTap(int intFingers, Vector2 vecPosition)
	{
		object[] parameters = new object[2] {intFingers, vecPosition};
		
		{
			bool bolBlock = false;
			
			foreach(TouchListener listener in _listeners)
			{
				MethodInfo info = listener.go.GetType().GetMethod("OnTap");
				if( info != null )
				{
					if (!bolBlock)
					{
						object response = info.Invoke (listener.go, parameters);
						bolBlock = (bool)response;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Receives the finger count, averaged down position, direction code and averaged travel in
	/// pixels from Analyize.
	/// </summary>
	protected void OnFlick(int intFingers, Vector2 vecPosition, int intDirection, int intMagnatude)
	{
		object[] parameters = new object[4] {intFingers, vecPosition, intDirection, intMagnatude};
		
		{
			bool bolBlock = false;
			
			foreach(TouchListener listener in _listeners)
			{
				MethodInfo info = listener.go.GetType().GetMethod("OnFlick");
				if( info != null )
				{
					if (!bolBlock)
					{
						object response = info.Invoke(listener.go, parameters);
						bolBlock = (bool)response;
					}
				}
			}
		}
	}
	
	protected void OnZoom(bool bolZoomIn)
	{
		object[] parameters = new object[1] {bolZoomIn};
		
		{
			bool bolBlock = false;
			
			foreach(TouchListener listener in _listeners)
			{
				MethodInfo info = listener.go.GetType().GetMethod("OnZoom");
				if( info != null )
				{
					if (!bolBlock)
					{
						object response = info.Invoke(listener.go, parameters);
						bolBlock = (bool)response;
					}
				}
			}
		}
	}

	/// <summary>
	/// This overload calls the listeners' OnZoomDelta method rather than OnZoom.
	/// </summary>
	protected void OnZoom(bool bolZoomIn, float deltaLength, Vector2 center)
	{
		object[] parameters = new object[3] {bolZoomIn, deltaLength, center};
		
		{
			bool bolBlock = false;
			
			foreach(TouchListener listener in _listeners)
			{
				MethodInfo info = listener.go.GetType().GetMethod("OnZoomDelta");
				if( info != null )
				{
					if (!bolBlock)
					{
						object response = info.Invoke(listener.go, parameters);
						bolBlock = (bool)response;
					}
				}
			}
		}
	}
	
	protected void OnZoomEnd()
	{		
		bool bolBlock = false;
		
		foreach(TouchListener listener in _listeners)
		{
			MethodInfo info = listener.go.GetType().GetMethod("OnZoomEnd");
			if( info != null )
			{
				if (!bolBlock)
				{
					object response = info.Invoke(listener.go, null);
					bolBlock = (bool)response;
				}
			}
		}
	}
	
	protected void OnRotate(bool bolRight)
	{
		object[] parameters = new object[1] {bolRight};
		
		{
			bool bolBlock = false;
			
			foreach(TouchListener listener in _listeners)
			{
				MethodInfo info = listener.go.GetType().GetMethod("OnRotate");
				if( info != null )
				{
					if (!bolBlock)
					{
						object response = info.Invoke(listener.go, parameters);
						bolBlock = (bool)response;
					}
				}
			}
		}
	}

	public void OnDragStart(Vector2 vecPosition)
	{
		// Skipped while UIManager.instance raises its per-frame skip flag; OnDragEnd has no such
		// check, so end events still arrive.
		if( UIManager.instance.fuckingSkipUpdateThisFrame ) return;

		object[] parameters = new object[1] {vecPosition};
		
		bool bolBlock = false;
			
			foreach(TouchListener listener in _listeners)
			{
				MethodInfo info = listener.go.GetType().GetMethod("OnDragStart");
				if( info != null )
				{
					if (!bolBlock)
					{
						object response = info.Invoke(listener.go, parameters);
						bolBlock = (bool)response;
					}
				}
			}

	}

	public void OnDragStartPossibility(Vector2 vecPosition)
	{
		if( UIManager.instance.fuckingSkipUpdateThisFrame ) return;

		object[] parameters = new object[1] {vecPosition};
		
		bool bolBlock = false;
		
		foreach(TouchListener listener in _listeners)
		{
			MethodInfo info = listener.go.GetType().GetMethod("OnDragStartPossibility");
			if( info != null )
			{
				if (!bolBlock)
				{
					object response = info.Invoke(listener.go, parameters);
					bolBlock = (bool)response;
				}
			}
		}
		
	}

	public void OnDragEnd(Vector2 vecPosition)
	{
		object[] parameters = new object[1] {vecPosition};
		
		bool bolBlock = false;
		
		foreach(TouchListener listener in _listeners)
		{
			MethodInfo info = listener.go.GetType().GetMethod("OnDragEnd");
			if( info != null )
			{
				if (!bolBlock)
				{
					object response = info.Invoke(listener.go, parameters);
					bolBlock = (bool)response;
				}
			}
		}
		
	}

	public void OnDrag(Vector2 vecPosition)
	{
		if( UIManager.instance.fuckingSkipUpdateThisFrame ) return;

		object[] parameters = new object[1] {vecPosition};
		
		bool bolBlock = false;
		
		foreach(TouchListener listener in _listeners)
		{
			MethodInfo info = listener.go.GetType().GetMethod("OnDrag");
			if( info != null )
			{
				if (!bolBlock)
				{
					object response = info.Invoke(listener.go, parameters);
					bolBlock = (bool)response;
				}
			}
		}
	}

	/// <summary>
	/// Receives the digit string from FingerString, for example "81" for up-right then up.
	/// </summary>
	protected void OnGesture(string gesture)
	{
		object[] parameters = new object[1] {gesture};
		
		bool bolBlock = false;
			
			foreach(TouchListener listener in _listeners)
			{
				MethodInfo info = listener.go.GetType().GetMethod("OnGesture");
				if( info != null )
				{
					if (!bolBlock)
					{
						object response = info.Invoke(listener.go, parameters);
						bolBlock = (bool)response;
					}
				}
			}

	}


	private enum TouchState {Reset = 0, Waiting = 1, Tracking = 2, Analyize = 3}	
}
