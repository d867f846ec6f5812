/*
 * Moves the object by a fixed step every physics tick and reacts when it crosses a margin. Each
 * tick first records the reached side in marginCurrent, then applies marginReachedAction: stop,
 * deactivate, wrap to the opposite side, or reverse direction. A margin's sign picks the side it
 * guards, and in relative mode the x margin is an offset from the start position.
 */
using UnityEngine;

public class MoveConstant : MonoBehaviour
{
    /// <summary>
    /// The step per tick is direction times this value; for example, toRight 10 gives 0.1 units
    /// each FixedUpdate.
    /// </summary>
    public float speedMultiplier = 0.01f;
    public float toRight;
    public float toUp;

    public enum marginReachedSide {
        None,
        Left,
        Right,
        Top,
        Down
    }
    /// <summary>
    /// This stays None until a margin is reached; Reposition and Bounce clear it after acting,
    /// while Stop and Disable leave it set.
    /// </summary>
    private marginReachedSide marginCurrent;

    public bool checkMargins = true;

    public enum marginReachedStates
    {
        Ignore,
        Stop,
        Reposition,
        Bounce,
        Disable
    }

    public marginReachedStates marginReachedAction;
    /// <summary>
    /// In absolute mode, a positive marginRight is tested as a right edge, a negative one as a left
    /// edge, and 0 is never reached; marginUp works the same way for top and bottom.
    /// </summary>
    public float marginRight = 14f;
    public float marginUp = 9f;

    public bool marginRelative;

    public string validationAlerts;

    private Vector3 startPosition;
    private float startMarginUp;

    private void Awake()
    {
        startPosition = transform.position;
        startMarginUp = marginUp;
        if (marginRelative) {
            // In relative mode only marginUp becomes absolute; marginRight stays an offset from the
            // start x.
            marginUp = transform.position.y + startMarginUp;
        }
    }



    void FixedUpdate()
    {
        transform.position += new Vector3(toRight * speedMultiplier, toUp * speedMultiplier, 0);
        if (marginReachedAction != marginReachedStates.Ignore) {
            if (!marginRelative) {
                if (transform.position.x >= marginRight && marginRight > 0) {
                    marginCurrent = marginReachedSide.Right;
                }
                if (transform.position.x <= marginRight && marginRight < 0) {
                    marginCurrent = marginReachedSide.Left;
                }
                if (transform.position.y >= marginUp && marginUp > 0) {
                    marginCurrent = marginReachedSide.Top;
                }
                if (transform.position.y <= marginUp && marginUp < 0) {
                    marginCurrent = marginReachedSide.Down;
                }
            }
            else {
                // Relative x is measured from the start: a start x of 3 with marginRight 2
                // triggers Right once x reaches 5.
                if (transform.position.x - startPosition.x >= marginRight && marginRight > 0) {
                    marginCurrent = marginReachedSide.Right;
                }
                if (transform.position.x - startPosition.x <= marginRight && marginRight < 0) {
                    marginCurrent = marginReachedSide.Left;
                }
                // marginUp is absolute here, so Top applies only when it lies above the start
                // height and Down only when it lies below.
                if (transform.position.y >= marginUp && marginUp > startPosition.y) {
                    marginCurrent = marginReachedSide.Top;
                }
                if (transform.position.y <= marginUp && marginUp < startPosition.y) {
                    marginCurrent = marginReachedSide.Down;
                }
            }
        }

        if (marginReachedAction == marginReachedStates.Stop) {
            if (marginCurrent != marginReachedSide.None) {
                speedMultiplier = 0;
            }
        }

        if (marginReachedAction == marginReachedStates.Disable) {
            if (marginCurrent != marginReachedSide.None) {
                gameObject.SetActive(false);
            }
        }
        else if (marginReachedAction == marginReachedStates.Reposition) {
            if (marginCurrent == marginReachedSide.Right) {
                // Both horizontal sides jump to x -marginRight, so with 14 a Right hit at 14 lands
                // at -14; the two-argument Vector3 also sets z to 0.
                transform.position = new Vector3(-marginRight, transform.position.y);
                marginCurrent = marginReachedSide.None;
            }
            else if (marginCurrent == marginReachedSide.Left) {
                transform.position = new Vector3(-marginRight, transform.position.y);
                marginCurrent = marginReachedSide.None;

            }
            else if (marginCurrent == marginReachedSide.Top) {

                transform.position = new Vector3(transform.position.x, -marginUp);
                marginCurrent = marginReachedSide.None;
            }
            else if (marginCurrent == marginReachedSide.Down) {
                transform.position = new Vector3(transform.position.x, -marginUp);
                marginCurrent = marginReachedSide.None;
            }
        }
        else if (marginReachedAction == marginReachedStates.Bounce) {
            if (marginCurrent == marginReachedSide.Right || marginCurrent == marginReachedSide.Left) {
                // Reversing both the direction and the margin's sign makes the opposite edge the
                // next one tested: marginRight 14 becomes -14.
                toRight *= -1;
                marginRight *= -1;
                marginCurrent = marginReachedSide.None;
            }
            if (marginCurrent == marginReachedSide.Top) {
                toUp *= -1;
                print("margin up");
                // A vertical bounce mirrors the margin about the start height: with start y 2 and
                // startMarginUp 3 in relative mode, the object bounces at Top 5, then Down -1,
                // then Top 5 again.
                marginUp = startPosition.y - startMarginUp;
                marginCurrent = marginReachedSide.None;
            }
            else if (marginCurrent == marginReachedSide.Down) {
                toUp *= -1;
                print("margin down");
                marginUp = startPosition.y + startMarginUp;
                marginCurrent = marginReachedSide.None;
            }
        }
    }
}
