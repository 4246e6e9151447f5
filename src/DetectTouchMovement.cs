/*
 * Turns the current Unity touches into static drag, pinch, pan-distance and twist values that
 * callers read after Calculate. Each call compares the touches with positions stored by the
 * previous call, so every delta covers one call, and deltas under fixed thresholds are zeroed. One
 * finger sets drag mode, two fingers set pinch mode, and any other count clears both flags. The
 * component itself only marks Started and persists across scene loads.
 */
using UnityEngine;

public class DetectTouchMovement : MonoBehaviour {

	public static bool Started = false;
	public static float turnAngleDelta;
	public static float turnAngle;
	public static Vector2 pinchCenterPos;
	public static float pinchDistanceDelta;
	public static float pinchCenterMoveDistanceDelta;
	public static float pinchDistance;

	public static bool isPinch = false;
	public static bool isDrag = false;

	public static int dragNumber = 0;
	public static Vector2 dragStartPos = Vector2.zero;
	public static Vector2 dragDelta = Vector2.zero;
	public static Vector2 lastPinchPoint1 = Vector2.zero;
	public static Vector2 lastPinchPoint2 = Vector2.zero;

	const float pinchTurnRatio = Mathf.PI / 2;
	const float minTurnAngle = 0.0f;
	const float pinchRatio = 1.0f;
	const float minPinchDistance = 5f;

	const float minDragDistance = 2f;

	const float panRatio = 1.0f;
	const float minPanDistance = 0.0f;




	void Start()
	{
		Started = true;
		DontDestroyOnLoad(this);
	}
	
	
	public static void Calculate()
	{
		// Pinch and turn outputs are cleared first so a call without two-finger movement reports
		// none; dragDelta and pinchCenterMoveDistanceDelta are not cleared here and keep their
		// last values.
		pinchDistance = 0;
		pinchDistanceDelta = 0;
		turnAngle = 0;
		turnAngleDelta = 0;
		
		if (Input.touchCount == 1)
		{
			Touch touch1 = Input.touches[0];
			if (touch1.phase == TouchPhase.Began)
			{
				dragStartPos = touch1.position;
			}
			
			if (touch1.phase == TouchPhase.Moved)
			{
				isDrag = true;
				isPinch = false;

				dragDelta = touch1.position - dragStartPos;
				// The origin advances even when the delta is then zeroed, so a finger creeping 1.5
				// px per call never gets past the 2 px dead zone.
				dragStartPos = touch1.position;
				if (dragDelta.magnitude <= minDragDistance)
					dragDelta = Vector2.zero;

			}
			else
			{
				isDrag = false;
				isPinch = false;
			}
			return;
		}
		
		if (Input.touchCount == 2)
		{
			Touch touch1 = Input.touches[0];
			Touch touch2 = Input.touches[1];
			if (touch1.phase == TouchPhase.Began || touch2.phase == TouchPhase.Began)
			{
				lastPinchPoint1 = touch1.position;
				lastPinchPoint2 = touch2.position;
			}

			if (touch1.phase == TouchPhase.Moved || touch2.phase == TouchPhase.Moved)
			{
				isDrag = false;
				isPinch = true;

				// 거리 회전 처리
				pinchDistance = Vector2.Distance(touch1.position, touch2.position);
				float lastPinch = Vector2.Distance(lastPinchPoint1, lastPinchPoint2);				
				pinchDistanceDelta = pinchDistance - lastPinch;

				pinchCenterPos = touch2.position + (touch1.position - touch2.position) * 0.5f;
				Vector2 lastPinchCenter = lastPinchPoint2 + (lastPinchPoint1 - lastPinchPoint2) * 0.5f;
				Vector2 centerMoveDelta = pinchCenterPos - lastPinchCenter;

				// Example: 100 px apart on the last call and 104 now is a change of 4, not over 5,
				// so both pinch values are cleared; 110 would keep 10.
				if (Mathf.Abs(pinchDistanceDelta) > minPinchDistance)
				{
					pinchDistanceDelta = pinchDistanceDelta * pinchRatio;
				}
				else
				{
					pinchDistance = 0;
					pinchDistanceDelta = 0;
				}

				if (centerMoveDelta.magnitude > minDragDistance)
				{
					pinchCenterMoveDistanceDelta = centerMoveDelta.magnitude;
				}
				else
				{
					pinchCenterMoveDistanceDelta = 0;
				}

				turnAngle = Angle(touch1.position, touch2.position);
				
				float lastTurn = Angle(lastPinchPoint1, lastPinchPoint2);
				
				// DeltaAngle wraps, so a last angle of 350 and a current one of 10 give +20, which
				// is scaled by pi/2 to about 31.4; minTurnAngle is 0, so only an exact zero is
				// cleared.
				turnAngleDelta = Mathf.DeltaAngle(lastTurn, turnAngle);
				if (Mathf.Abs(turnAngleDelta) > minTurnAngle)
				{
					turnAngleDelta = turnAngleDelta * pinchTurnRatio;
				}
				else
				{
					turnAngle = 0;
					turnAngleDelta = 0;
				}
				lastPinchPoint1 = touch1.position;
				lastPinchPoint2 = touch2.position;
				
				
			}
			
			// When one of two fingers lifts, the drag origin moves to the other finger so the next
			// one-finger drag starts without a leap.
			if (touch1.phase == TouchPhase.Ended)
			{
				dragStartPos = touch2.position;
			}

			if (touch2.phase == TouchPhase.Ended)
			{
				dragStartPos = touch1.position;
			}
			
			


		}
		else
		{
			isPinch = false;
			isDrag = false;
		}
	}
	
	/// <summary>
	/// Counter-clockwise angle from +x to pos2 minus pos1, in 0 to 360: cross.z equals the negated
	/// from.y, so downward vectors map past 180, e.g. (0,-1) gives 360-90=270.
	/// </summary>
	private static float Angle(Vector2 pos1, Vector2 pos2)
	{
		Vector2 from = pos2 - pos1;
		Vector2 to = new Vector2(1, 0);
		
		float result = Vector2.Angle(from, to);
		Vector3 cross = Vector3.Cross(from, to);
		
		if (cross.z > 0)
		{
			result = 360f - result;
		}
		
		return result;
	}
	
}
