/*
 * Drives the menu scene built by Example through its buttons and the simulated host, checking
 * state changes, selection colours, key rebinding, a scrolling cloud and the transition overlay.
 * Click calls a button's onClick listeners directly, so no pointer input or frame is involved, and
 * Host.Run then advances frames so per-frame code can react. Each test calls Example.Build first
 * so it starts from a fresh scene.
 */
using MenuStates;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {

    /// <summary>
    /// Colour the menu uses to mark a chosen button; unchosen buttons are expected to be plain
    /// white (1, 1, 1).
    /// </summary>
    static readonly Color Selected = new Color(1, 0.8f, 0);

    static void Click(string _name) { Example.Find(_name).GetComponent<Button>().onClick.Invoke(); }

    static Color Normal(string _name) { return Example.Find(_name).GetComponent<Button>().colors.normalColor; }

    [Fact]
    public void StateButtonsMoveBetweenScreensOnlyFromTheirOwnState() {
        Example.Build();
        Click("PlayButton");
        Assert.Equal(EState.Play, MenuSM.Instance.CurrentEState);
        Assert.True(Example.Find("Play").activeSelf);
        Assert.False(Example.Find("MainMenu").activeSelf);

        // The Credits button lies on the hidden main menu.
        Click("CreditsButton");
        // The state is still Play, so a button acts only while its own screen's state is current.
        Assert.Equal(EState.Play, MenuSM.Instance.CurrentEState);

        // The back button returns to the main menu, and only after that does Credits work.
        Click("PlayBackButton");
        Click("CreditsButton");
        Assert.True(Example.Find("Credits").activeSelf);
        Assert.False(Example.Find("MainMenu").activeSelf);
    }

    [Fact]
    public void GameModeButtonHighlightsTheChosenMode() {
        Example.Build();
        Click("VersusButton");
        Host.Run(1);
        Assert.Equal(Game.EGameMode.Versus, Game.gameMode);
        Assert.Equal(Selected, Example.Find("VersusButton").GetComponent<Button>().colors.highlightedColor);
        Assert.Equal(new Color(1, 1, 1), Normal("CoopButton"));
    }

    [Fact]
    public void PlayerCountButtonHighlightsTheChosenCount() {
        Example.Build();
        Click("Players3Button");
        Host.Run(1);
        Assert.Equal(3, Game.playerCount);
        Assert.Equal(Selected, Normal("Players3Button"));
        Assert.Equal(new Color(1, 1, 1), Normal("Players1Button"));
    }

    [Fact]
    public void KeyButtonRebindsTheNextKeyAndEscapeCancels() {
        Example.Build();
        Host.Run(1);
        Text label = Example.Find("Player2KeyText").GetComponent<Text>();
        // Player 2 starts bound to Space, as the label shows after the first frame.
        Assert.Equal("Space", label.text);

        Click("Player2KeyButton");
        Host.Run(1);
        // Clicking puts the button into listening mode, marked by the selected colour, and the
        // next key pressed becomes player 2's keys[0].
        Assert.Equal(Selected, Normal("Player2KeyButton"));
        Host.Press(KeyCode.A);
        Host.Run(1);
        Assert.Equal(KeyCode.A, ControlsManager.Instance.controls.Find(c => c.player == 2).keys[0]);
        Assert.Equal("A", label.text);

        Click("Player2KeyButton");
        // Escape ends listening without binding, so the B press below is ignored and the label
        // keeps A.
        Host.Press(KeyCode.Escape);
        Host.Run(1);
        Host.Press(KeyCode.B);
        Host.Run(1);
        Assert.Equal("A", label.text);
        Assert.Equal(new Color(1, 1, 1), Normal("Player2KeyButton"));

        // A press in a frame with no physics step still rebinds.
        Click("Player2KeyButton");
        Host.Press(KeyCode.C);
        Host.Run(1, false);
        Assert.Equal("C", label.text);
    }

    [Fact]
    public void CloudPivotAdvancesAndWrapsKeepingTheOvershoot() {
        Example.Build();
        RectTransform cloud = Example.Find("Cloud").GetComponent<RectTransform>();
        cloud.pivot = new Vector2(0.2f, 0);
        Host.Run(50);
        // Worked example: starting from 0.2, fifty frames should leave the pivot between about
        // 0.25 and 0.30.
        Assert.InRange(cloud.pivot.x, 0.249f, 0.301f);

        // Just below 1, one step passes 1 and wraps to the small remainder near 0 rather than
        // resetting to exactly 0.
        cloud.pivot = new Vector2(0.9999f, 0);
        Host.Run(1);
        Assert.InRange(cloud.pivot.x, 0, 0.002f);
    }

    [Fact]
    public void TransitionSetsItsTriggerAndStaysTheLastChild() {
        Example.Build();
        GameObject transition = Example.Find("Transition");
        // The Animator's ToString reports the last trigger set, and Shrink is already set by the
        // time Build returns.
        Assert.Equal("Animator trigger Shrink", transition.GetComponent<Animator>().ToString());
        // A sibling added after the transition would be drawn over it, so one frame must move the
        // transition back to the last index, which Unity UI draws on top.
        new GameObject("Later").transform.parent = transition.transform.parent;
        Host.Run(1);
        Assert.Equal(transition.transform.parent.childCount - 1, transition.transform.GetSiblingIndex());

        transition.GetComponent<TransitionController>().Grow();
        Assert.Equal("Animator trigger Grow", transition.GetComponent<Animator>().ToString());
    }
}
