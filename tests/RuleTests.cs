/*
 * Checks the rules behind the player flows: the score floor, how combos reset, that repeat
 * landings don't score, the fixed rise of early platforms, locks that open on score, refused
 * purchases and the new-record display. Tests reuse the SceneTest helpers and rely on the seeded
 * random state, which keeps platform placement repeatable.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using LockState = GameSkinItemBase.LockState;

/// <summary>The rules the jobs rest on: score, combo, platforms, locks, purchases and texts.</summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void ScoreNeverGoesBelowZero()
    {
        // Adding −5 to a score of 0 clamps it at 0.
        Game.gameHUD.AddScore(-5);
        Assert.Equal(0, Game.gameHUD.Score);
    }

    [Fact]
    public void AnOffCentreLandingResetsTheComboToOne()
    {
        Play();
        Jump(0.2f);
        // The 0.32 s hold lands off centre, so the combo drops back to 1: 1 + 1 = 2.
        Jump(0.32f);
        Assert.Equal(2, Game.gameHUD.Score);
    }

    [Fact]
    public void LandingAgainOnTheSamePlatformDoesNotScore()
    {
        Play();
        var first = Object.FindObjectsOfType<Stance>().First();
        Jump(0.1f, 0.04f);
        // A faked contact with a platform that has already been stood on is logged as "No Jump"
        // and adds nothing.
        Game.player.BroadcastMessage("OnTapStage", new Collision { collider = first.GetComponentInChildren<Collider>(), contacts = new ContactPoint[1] });
        Engine.Run(1);
        Assert.Equal(1, Logged("No Jump"));
        Assert.Equal(0, Game.gameHUD.Score);
    }

    [Fact]
    public void TheFirstTenPlatformsRiseByFixedSteps()
    {
        Home();
        var stance = Object.FindObjectsOfType<Stance>().Single(s => s.prev != null);
        for (int count = 2; count <= 10; count++)
        {
            Game.Stage.PlayerOnStance(stance);
            Engine.Run(0.6f);
            var next = Object.FindObjectsOfType<Stance>().Single(s => s.prev == stance);
            // Each rise is 0.5 × (count + 1): 1.5 for count 2, up to 5.5 for count 10. The x
            // position alternates between 0 and 6.
            Assert.Equal(0.5f * (count + 1), next.transform.position.y - stance.transform.position.y, 3);
            Assert.Equal(6 - stance.transform.position.x, next.transform.position.x);
            stance = next;
        }
    }

    [Fact]
    public void ScoreLocksOpenThemselvesOnceReached()
    {
        Home();
        Send("Canvas/HomePanel", "OnClickSkinPanel");
        Assert.True(Active("Canvas/SkinPanel/Items/Balls/Gold/LockedLabel"));
        Send("Canvas/SkinPanel", "ClosePanel");
        PlayerWarehouse.BestScoreRecord = 5;
        PlayerWarehouse.PlayerTotalScore = 20;
        Send("Canvas/HomePanel", "OnClickSkinPanel");
        // Once best is 5 and total is 20, reopening the panel shows the Gold ball and the Forest
        // stage unlocked without a purchase.
        Assert.Equal(LockState.Unlocked, Obj("Canvas/SkinPanel/Items/Balls/Gold").GetComponent<GameSkinItemBase>().lockState);
        Assert.False(Active("Canvas/SkinPanel/Items/Balls/Gold/LockedLabel"));
        Send("Canvas/SkinPanel", "OnClickStages");
        Assert.Equal(LockState.Unlocked, Obj("Canvas/SkinPanel/Items/Stages/Forest").GetComponent<GameSkinItemBase>().lockState);
    }

    [Fact]
    public void APurchaseWithTooFewStarsChangesNothing()
    {
        PlayerWarehouse.PlayerStars = 10;
        Home();
        Send("Canvas/HomePanel", "OnClickSkinPanel");
        Send("Canvas/SkinPanel/Items/Balls/Blue", "OnClick");
        // With 10 stars against the price of 50 the purchase button is disabled. Sending
        // OnPurchase anyway changes nothing and the alert stays open.
        Assert.False(Obj("Canvas/UnlockAlert/Panel/PurchaseButton").GetComponent<UnityEngine.UI.Button>().interactable);
        Send("Canvas/UnlockAlert", "OnPurchase");
        Engine.Run(0.3f);
        Assert.Equal(10, PlayerWarehouse.PlayerStars);
        Assert.False(PlayerWarehouse.IsSkinUnlocked("Blue"));
        Assert.True(Active("Canvas/UnlockAlert"));
    }

    [Fact]
    public void ANewRecordOfAHundredShowsTheBestAlone()
    {
        PlayerWarehouse.BestScoreRecord = 150;
        Play();
        Game.gameHUD.AddScore(200);
        Game.GameOver();
        // When 200 beats the best of 150, only the new score shows, with no countdown, and the
        // best becomes 200.
        Assert.Equal("<color=#FF4238FF>200</color>", TextOf("Canvas/GameOverPanel/Score"));
        Assert.True(Active("Canvas/GameOverPanel/NewRecord"));
        Assert.Null(TextOf("Canvas/GameOverPanel/ReplayTiming"));
        Assert.Equal(200, PlayerWarehouse.BestScoreRecord);
    }
}
