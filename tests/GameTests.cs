/*
 * Runs xUnit facts that each build a scene through Game.Load and drive it with the words Game.Play
 * accepts, or with raw Engine frames and input fields. Each fact then checks the scene name, the
 * player's position, the counter text, the active trail roots or the finish collider. The static
 * properties look the player and the finish up again on every access, so they follow the newest
 * objects after a reload. Walk plays words in order and discards the state strings.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in's state is global: the tests of this one class run one at a time, on the scenes that example/ builds.
public class GameTests
{
    static Player_Main_Controller Player => UnityEngine.Object.FindObjectOfType<Player_Main_Controller>();
    static string Scene => SceneManager.GetActiveScene().name;
    static Vector3 Cell(float x, float y) => new Vector3(x, y, 0f);
    static string Counter => Player.GetComponentInChildren<Text>().text;
    /// <summary>
    /// This keeps trail order and skips inactive roots, so an unplanted root is absent rather than
    /// listed at some position.
    /// </summary>
    static Vector3[] Roots => Player.pRTrail.roots.Where(r => r.gameObject.activeInHierarchy).Select(r => r.position).ToArray();
    static bool FinishOn => GameObject.FindGameObjectWithTag("Finish").GetComponent<Collider2D>().enabled;

    static void Walk(params string[] words)
    {
        foreach (var word in words) Game.Play(word);
    }

    [Fact]
    public void KInTheMenuLoadsLevel0()
    {
        Game.Load("Menu");
        Walk("right");
        Assert.Equal("Menu", Scene);
        Walk("k");
        Assert.Equal("Level_0", Scene);
    }

    [Fact]
    public void MarkedMenuObjectIsKeptWhenTheLevelLoads()
    {
        Game.Load("Menu");
        var kept = UnityEngine.Object.FindObjectOfType<DoNotDestroy>().gameObject;
        var menu = UnityEngine.Object.FindObjectOfType<NextSceneIs>().gameObject;
        Walk("k");
        // The casts use the implicit bool, which turns false once the load marks an object
        // destroyed.
        Assert.True((bool)kept);
        Assert.False((bool)menu);
    }

    [Fact]
    public void ArrowKeyMovesThePlayerOneCell()
    {
        Game.Load("Level_0");
        Walk("right");
        Assert.Equal(Cell(1, 0), Player.transform.position);
        Walk("up");
        Assert.Equal(Cell(1, 1), Player.transform.position);
    }

    [Fact]
    public void SpriteFacesTheWayItWalks()
    {
        Game.Load("Level_0");
        Walk("left");
        Assert.True(Player.pSet.pSprite.flipX);
        Walk("right");
        Assert.False(Player.pSet.pSprite.flipX);
    }

    [Fact]
    public void EachStepPlantsARootAndTheOldestMovesOnceAllArePlanted()
    {
        Game.Load("Level_0");
        Walk("right");
        // Level_0 starts at X2, and one step plants one root.
        Assert.Equal("X1", Counter);
        Walk("right");
        Assert.Equal("X0", Counter);
        Assert.Equal(new[] { Cell(0, 0), Cell(1, 0) }, Roots);
        Walk("right");
        Assert.Equal("X0", Counter);
        // With no root left, the first root, planted at (0,0), moves to (2,0), the cell just left,
        // and keeps its first place in the list.
        Assert.Equal(new[] { Cell(2, 0), Cell(1, 0) }, Roots);
    }

    [Fact]
    public void KTakesTheLastStepBackAndPicksUpItsRoot()
    {
        Game.Load("Level_0");
        // Two steps leave the player at (2,0) with roots at (0,0) and (1,0); k steps back to (1,0)
        // and picks up the root there.
        Walk("right", "right", "k");
        Assert.Equal(Cell(1, 0), Player.transform.position);
        Assert.Equal("X1", Counter);
        Assert.Equal(new[] { Cell(0, 0) }, Roots);
    }

    [Fact]
    public void FinishOpensAfterMoreStepsThanRootsAndKClosesItPuttingTheMovedRootBack()
    {
        Game.Load("Level_0");
        Walk("right", "right");
        Assert.False(FinishOn);
        Input.horizontal = 1f;
        // This holds right for about nine frames (t from 0 through 0.16), starting a third step
        // without the settling frames Play would add.
        for (float t = 0f; t < 0.18f; t += Time.deltaTime) Engine.Frame();
        Input.horizontal = 0f;
        Assert.False(FinishOn);
        // The two checks pin the timing: the finish is still off after the held frames and on
        // within three more frames.
        for (int i = 0; i < 3; i++) Engine.Frame();
        Assert.True(FinishOn);
        // Set directly instead of through Play; the engine clears it after the next frame, so only
        // the first of these five frames sees k.
        Input.pressed = KeyCode.K;
        for (int i = 0; i < 5; i++) Engine.Frame();
        // Each of the twenty later frames must keep the finish off, so a finish that turned on
        // again after k fails here.
        for (int i = 0; i < 20; i++)
        {
            Engine.Frame();
            Assert.False(FinishOn);
        }
        // The root that the third step moved to (2,0) is back at (0,0).
        Assert.Equal(new[] { Cell(0, 0), Cell(1, 0) }, Roots);
    }

    [Fact]
    public void OpenFinishLogsAndLoadsTheNextLevel()
    {
        // Debug.Log writes to Console, so the log is captured here; Console.Out stays redirected
        // after this test.
        var log = new StringWriter();
        Console.SetOut(log);
        Game.Load("Level_0");
        // Two roots mean the third step opens the finish, and the fourth reaches it at (4,0).
        Walk("right", "right", "right", "right");
        Assert.Equal("Level_1", Scene);
        Assert.Contains("Ganaste!", log.ToString());
    }

    [Fact]
    public void ChangeAnimationStateDoesNotReplayTheCurrentState()
    {
        Game.Load("Level_0");
        var anim = Player.pAnim;
        // The repeated Walk adds nothing to the Animator stub's played list, so only two entries
        // are expected.
        anim.ChangeAnimationState(anim.PLAYER_WALK);
        anim.ChangeAnimationState(anim.PLAYER_WALK);
        anim.ChangeAnimationState(anim.PLAYER_IDLE);
        Assert.Equal(new[] { "Player Walk", "Player Idle" }, Player.pSet.pAnimator.played);
    }

    [Fact]
    public void RootObjectGathersItsPiecesAndRecordsWhatTouchesIt()
    {
        Game.Load("Level_0");
        var root = UnityEngine.Object.FindObjectOfType<Root_Main_Controller>();
        // Level builds the root with two Root Piece children.
        Assert.Equal(2, root.rCheck.roots.Count);
        Assert.Same(root.rCheck.roots[0], root.rCheck.RootTip);
        Assert.Equal(2, root.rCheck.rootsPos.Length);
        Assert.Equal(0.5f, root.rSet.RootSeparation);
        // The player moves from (0,0) to the root's cell (0,-1); at a distance of 1 they did not
        // touch, at 0 they do.
        Walk("down");
        Assert.Same(Player.gameObject, root.rSet.CollisionObj);
        Assert.Same(Player.GetComponent<Collider2D>(), root.rSet.ColliderObj);
    }

    [Fact]
    public void NothingHappensWhenAWallBlocksTheStepOrKHasNoStepToTakeBack()
    {
        Game.Load("Level_0");
        // State carries over from up into k: the wall at (0,1) blocks the step, and k then has no
        // step to undo.
        foreach (var word in new[] { "up", "k" })
        {
            Walk(word);
            Assert.Equal(Cell(0, 0), Player.transform.position);
            Assert.Equal("X2", Counter);
            Assert.Empty(Roots);
        }
    }

    [Fact]
    public void FinishOfTheLastLevelLoadsTheMenu()
    {
        Game.Load("Level_1");
        // Level_1 has three roots, so four steps also open the finish at (4,0); the scene that
        // follows the last level is Menu.
        Walk("right", "right", "right", "right");
        Assert.Equal("Menu", Scene);
    }
}
