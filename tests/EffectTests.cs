/*
 * Drives the game through a Session and checks short-lived effects by position and count: the ad
 * reward coins flying toward (-2, 4), a moveTo coin halting on its target, the stomp burst,
 * background parallax, the spinning bonus coin and the jumping coin, then MoveConstant's four
 * margin actions. Play.Start and Play.Run open a session, s.Do sends it commands such as click,
 * collide and wait, and Play.At and Play.Count read an object's position or how many objects share
 * a name.
 */
using UnityEngine;
using Xunit;

public class EffectTests
{
    [Fact]
    public void EffectsMoveFadeSpinAndGo()
    {
        Session s = Play.Start();
        s.Do("click ShowRewardedAd");
        Vector3 target = new Vector3(-2, 4);
        // The distance before any time passes, so the next check proves the burst moved toward the
        // target within 0.1 s.
        float far = Vector3.Distance(Play.At("newCoins(Clone)"), target);
        s.Do("wait 0.1");
        Assert.True(Vector3.Distance(Play.At("newCoins(Clone)"), target) < far);
        s.Do("wait 3");
        Assert.Equal(0, Play.Count("newCoins(Clone)"));
        moveTo coin = new GameObject("coin").AddComponent<moveTo>();
        coin.targetPosition = new Vector3(0.15f, 0);
        coin.moveSpeed = 10;
        // At speed 10, a 0.1 s wait allows up to 1 unit of travel, far more than the 0.15 to
        // cover, so the coin must halt exactly on the target rather than overshoot it.
        coin.StartCoroutine(coin.MoveToSpeed());
        s.Do("wait 0.1");
        Assert.Equal(0.15f, Play.At("coin").x, 3);

        s = Play.Run("totalCoins=50\n", 1);
        // The first background gets one of two sprites, so the look line accepts either.
        Assert.Matches(@"Bg1 \(.*\) bg(Forest|Mountains)", s.Do("look"));
        float background = Play.At("Bg2").y;
        s.Do("collide Player Platform 0");
        Assert.Equal(1, Play.Count("effectStomp(Clone)"));
        s.Do("wait 0.5");
        // Bg2 must drop by four tenths of the camera's height: with the camera at 2.5, for
        // example, it sits 1 below where it started.
        Assert.Equal(background - Play.At("Main Camera").y * 4 / 10, Play.At("Bg2").y, 3);
        Assert.Equal(0, Play.Count("effectStomp(Clone)"));
        Assert.True(GameObject.Find("CoinBonus").transform.eulerAngles.z > 25);
        Assert.Equal(1, Play.Count("jumpingCoin(Clone)"));
        s.Do("wait 1.5");
        Assert.Equal(0, Play.Count("jumpingCoin(Clone)"));
    }

    [Fact]
    public void MoveConstantStopsRepositionsBouncesOrDisablesAtItsMargin()
    {
        Session s = Play.Start();
        // Each mover heads right at 1 unit per second toward a margin 0.045 to its right, with a
        // different action for reaching it.
        foreach (MoveConstant.marginReachedStates action in new[] { MoveConstant.marginReachedStates.Stop, MoveConstant.marginReachedStates.Reposition, MoveConstant.marginReachedStates.Bounce, MoveConstant.marginReachedStates.Disable }) {
            MoveConstant mover = new GameObject(action.ToString()).AddComponent<MoveConstant>();
            mover.toRight = 1;
            mover.marginRight = 0.045f;
            mover.marginReachedAction = action;
        }
        GameObject relative = new GameObject("Relative");
        // Kept inactive while its position and fields are set, so it wakes with x = 1 already in
        // place; with marginRelative the margin counts from there, so it stops at 1.05, the same
        // 0.05 past its start as Stop.
        relative.SetActive(false);
        relative.transform.position = new Vector3(1, 0);
        MoveConstant fromStart = relative.AddComponent<MoveConstant>();
        (fromStart.toRight, fromStart.marginRight, fromStart.marginRelative) = (1, 0.045f, true);
        fromStart.marginReachedAction = MoveConstant.marginReachedStates.Stop;
        relative.SetActive(true);
        s.Do("wait 0.14");
        Assert.Equal(0.05f, Play.At("Stop").x, 3);
        Assert.Equal(1.05f, Play.At("Relative").x, 3);
        Assert.Equal(-0.025f, Play.At("Reposition").x, 3);
        Assert.Equal(0.03f, Play.At("Bounce").x, 3);
        // Find skips inactive objects, so null shows that the Disable mover was switched off or
        // removed.
        Assert.Null(GameObject.Find("Disable"));
    }
}
