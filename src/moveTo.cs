/*
 * Moves the object toward a target resolved once in Awake, using one of two per-frame coroutines
 * chosen by moveType; off leaves it still. Both coroutines end by snapping exactly onto the
 * target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class moveTo : MonoBehaviour {

    public enum MoveType {
        off,
        duration,
        speed
    }
    public MoveType moveType;
    public GameObject targetObject;
    public bool positionRelative;
    public Vector3 targetPosition;
    public float moveSpeed = 1f;
    public float duration = 1f;

    void Awake()
    {
        // A target object's current position replaces targetPosition, and with positionRelative
        // the object's own position is then added even to that.
        if (targetObject != null) {
            targetPosition = targetObject.transform.position;
        }

        if (positionRelative) {
            targetPosition = transform.position+targetPosition ;
        }
        if (moveType == MoveType.duration) {
            
            StartCoroutine(MoveToDuration(targetPosition, duration));
        }
        if (moveType == MoveType.speed) {
            StartCoroutine(MoveToSpeed());
        }
    }

    public IEnumerator MoveToDuration(Vector3 target, float duration)
    {
        var diff = target - transform.position;
        var counter = 0f;
        while (counter <= duration) {
            // Each frame covers distance × deltaTime / duration, so 4 units over 2 s moves at 2
            // units per second until the elapsed time passes duration.
            var step = diff.magnitude * Time.deltaTime / duration;
            transform.position += diff.normalized * step;
            counter += Time.deltaTime;
            yield return null;
        }
        transform.position = target;
    }

    public IEnumerator MoveToSpeed()
    {
        // This scaling happens on each run, so a moveSpeed of 1 moves 0.01 units per frame
        // regardless of frame time.
        moveSpeed *= 0.01f;
        var diff = targetPosition - transform.position;
        // A step never passes the target; it stops within 0.01 of it, then snaps onto it.
        while (diff.magnitude > 0.01) {
            diff = targetPosition - transform.position;
            transform.position += diff.normalized  * (diff.magnitude < moveSpeed ? diff.magnitude : moveSpeed);
            yield return null;
        }
        transform.position = targetPosition;
    }
}
