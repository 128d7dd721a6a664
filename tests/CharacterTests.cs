/*
 * Drives the PlayerController of the Character scene with Host input commands and checks its
 * current state object, its rigidbody velocity and the transforms of the player and its cameras.
 * Heights samples the player's height after each 0.02-second wait, and the tests compare fixed
 * waits with expected speeds, heights and angles.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 15 to 18: the character controller in scene Character.</summary>
public class CharacterTests
{
    /// <summary>
    /// FindObjectOfType, so each read finds the player of the scene loaded at that moment.
    /// </summary>
    static PlayerController Player => Object.FindObjectOfType<PlayerController>();

    /// <summary>The player's heights, one a frame.</summary>
    static List<float> Heights(int frames)
    {
        List<float> heights = new List<float>();
        for (int i = 0; i < frames; i++)
        {
            Host.Run("wait 0.02");
            heights.Add(Player.transform.position.y);
        }
        return heights;
    }

    [Fact]
    public void ThePlayerWalksRunsAndSlowsToAStop()
    {
        // Mouse X 9 for one 0.02 wait turns the player before it walks, so facing is not the
        // scene's starting direction.
        Host.Start("Character", 1, "wait 0.1", "axis Mouse X 9", "wait 0.02", "axis Mouse X 0");
        Vector3 facing = Player.transform.forward;

        Host.Run("axis Vertical 1", "wait 0.1");
        Assert.IsType<StateMovement>(Player.CurrentState);
        // Walking speed is 5 along facing; holding LeftShift makes it 10.
        Assert.Equal(facing * 5, Player.rb.velocity);

        Host.Run("hold LeftShift", "wait 0.02");
        Assert.Equal(facing * 10, Player.rb.velocity);

        Host.Run("free LeftShift", "axis Vertical 0", "wait 0.04");
        Assert.IsType<StateIdle>(Player.CurrentState);
        // The state turns idle at once, but speed decays: between 0.1 and 5 after 0.04 seconds,
        // under 0.001 after 0.5 more.
        Assert.InRange(Player.rb.velocity.magnitude, 0.1f, 5f);
        Host.Run("wait 0.5");
        Assert.True(Player.rb.velocity.magnitude < 0.001f);
    }

    [Fact]
    public void AJumpRisesJumpHeightAndLandsAndTheGraceJumpOnlyFollowsAWalkOffTheEdge()
    {
        Host.Start("Character", 1, "wait 0.1");
        Host.Run("key Space");
        List<float> heights = Heights(60);
        // Sixty 0.02 waits cover 1.2 seconds: the peak is 4 and the player rests again at 2, so
        // the jump rises 2.
        Assert.Equal(4, heights.Max(), 0);
        Assert.Equal(2, heights[59], 3);
        Assert.IsType<StateIdle>(Player.CurrentState);

        // Pressed again in the air after a real jump, it does not jump there.
        Host.Run("key Space", "wait 0.3", "key Space");
        // Checked 0.3 seconds after the second jump: still in the air, vertical speed between -1
        // and 3.
        Assert.IsType<StateAir>(Player.CurrentState);
        Assert.InRange(Player.rb.velocity.y, -1f, 3f);

        // Walks off the block (its edge is 2.4 from the centre with the cast's radius), then jumps.
        Host.Start("Character", 1, "wait 1", "axis Vertical 1", "wait 0.52", "axis Vertical 0");
        Assert.IsType<StateAir>(Player.CurrentState);
        Host.Run("key Space");
        // A jump pressed in the air after walking off still gives upward velocity.
        Assert.True(Player.rb.velocity.y > 0);
    }

    [Fact]
    public void TheMouseTurnsTheBodyAndPitchesTheCameraAndThirdPersonFollowsTheCamera()
    {
        Host.Start("Character", 1, "wait 0.1", "axis Mouse X 1", "axis Mouse Y 1", "wait 0.02");
        GameObject fpCamera = GameObject.Find("FPCamera");
        // One 0.02 wait with both axes at 1 gives yaw 10 and pitch 350, that is -10.
        Assert.Equal(10, Player.transform.eulerAngles.y, 2);
        Assert.Equal(350, fpCamera.transform.eulerAngles.x, 2);
        Host.Run("wait 1");
        // A further second only reaches 330 and two seconds the other way stop at 60, so pitch
        // stays between -30 and 60.
        Assert.Equal(330, fpCamera.transform.eulerAngles.x, 2);
        Host.Run("axis Mouse Y -1", "wait 2");
        Assert.Equal(60, fpCamera.transform.eulerAngles.x, 2);

        Host.Run("axis Mouse X 0", "axis Mouse Y 0", "click ThirdPerson");
        GameObject tpCamera = GameObject.Find("TPCamera");
        Assert.NotNull(tpCamera);
        // ThirdPerson creates TPCamera and turns off FP_CameraRotation on the player.
        Assert.False(Player.GetComponent<FP_CameraRotation>().enabled);
        Host.Run("axis Mouse X 1", "wait 0.02", "axis Mouse X 0");
        Assert.Equal(10, tpCamera.transform.eulerAngles.y, 2);
        // The third-person camera sits at the player's position plus its own rotation applied to
        // (0, 2, -5).
        Assert.Equal(Player.transform.position + tpCamera.transform.rotation * new Vector3(0, 2, -5), tpCamera.transform.position);

        Host.Run("axis Horizontal 1", "wait 1", "axis Horizontal 0");
        Vector3 right = tpCamera.transform.right;
        // Horizontal input moves the player along the camera's right at speed 5 and turns it to
        // face that way, to whole degrees.
        Assert.Equal(right.x * 5, Player.rb.velocity.x, 1);
        Assert.Equal(Quaternion.LookRotation(right, Vector3.up).eulerAngles.y, Player.transform.eulerAngles.y, 0);

        Host.Run("click FirstPerson");
        // FirstPerson removes TPCamera and turns FP_CameraRotation on again.
        Assert.Null(GameObject.Find("TPCamera"));
        Assert.True(Player.GetComponent<FP_CameraRotation>().enabled);
    }

    [Fact]
    public void PreviewControlTurnsThePlayerAndSwapsControllers()
    {
        // With RotateOn, Mouse X 2 for 0.1 seconds turns the player 10 degrees.
        Host.Start("Character", 1, "wait 0.1", "click RotateOn", "axis Mouse X 2", "wait 0.1", "axis Mouse X 0");
        Assert.Equal(10, Player.transform.eulerAngles.y, 2);
        Assert.False(Player.GetComponent<FP_CameraRotation>().enabled);
        Assert.True(Player.enabled);

        // RotateOff swaps which component is enabled: FP_CameraRotation on, PlayerController off.
        Host.Run("click RotateOff");
        Assert.True(Player.GetComponent<FP_CameraRotation>().enabled);
        Assert.False(Player.enabled);

        Host.Run("click Reset");
        Assert.Equal("MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
}
