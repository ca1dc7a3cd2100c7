/*
 * Each test enters level 1, opens a puzzle window by number with Level1.Open and drives the puzzle
 * under its "p/" path by clicks. Host.Wait and Host.Frame let timed shots, moles and button moves
 * run, so waits are sized to each animation. A failure is read from the shared tip panel text held
 * in Tip, and success from the window's openRoot.
 */
using UnityEngine;
using Xunit;

/// <summary>Each puzzle window of level 1, failed once and solved once: solving shows its openRoot.</summary>
public class PuzzleTests
{
    const string Tip = "Canvas_ui/Root/tipPanel(Clone)/info/Text";

    [Fact]
    public void WadiFailsWhenARockStopsTheShotsAndOpensWhenAllCellsAreLit() => Play.Run(() =>
    {
        Level1.Enter();
        string p = Level1.Open(3) + "p/";
        // Upward shots stop at the rock on cell 3; the 4th shot is judged.
        for (int i = 0; i < 4; i++) { Play.Click(p + "btn/btn1"); Host.Wait(4f); }
        Assert.Equal("That is not right. Try again.", Play.Text(Tip));
        Assert.False(Play.Shown(p + "line1/1"));
        Assert.False(Play.Shown(p + "openRoot"));
        // Downward shots pass the rock (it faces up), remove it and light every cell.
        for (int i = 0; i < 4; i++) { Play.Click(p + "btn/btn5"); Host.Wait(8f); }
        Assert.True(Play.Shown(p + "openRoot"));
        Assert.False(Play.Shown(p + "rock1/3"));
        // The solved puzzle is saved, so GetOPState("wadi", 1, 1, false) reads true.
        Assert.True(SQLManager.GetInstance().GetOPState("wadi", 1, 1, false));
    });

    [Fact]
    public void LashunziOpensOnlyOnTheWholeCombination() => Play.Run(() =>
    {
        Level1.Enter();
        string p = Level1.Open(4) + "p/";
        Play.Click(p + "btn/1");
        Assert.False(Play.Shown(p + "openRoot"));
        Play.Click(p + "btn/2");
        Assert.True(Play.Shown(p + "openRoot"));
    });

    [Fact]
    public void DadishuRestartsAfterMissedMolesAndOpensWhenAll21AreHit() => Play.Run(() =>
    {
        Level1.Enter();
        string p = Level1.Open(5) + "p/";
        // 14 s without a click ends the first round as a failure; 3 more seconds pass before the
        // next round.
        Host.Wait(14f);
        Assert.Equal("That is not right. Try again.", Play.Text(Tip));
        Assert.False(Play.Shown(p + "openRoot"));
        Host.Wait(3f);
        // The next round: every mole is hit while it is up (missed ones from the first round lie down).
        for (int frame = 0; frame < 500 && !Play.Shown(p + "openRoot"); frame++)
        {
            for (int hole = 1; hole <= 24; hole++)
            {
                GameObject mole = GameObject.Find(p + "laoshu/" + hole + "/mask/1");
                // Find gives null for a mole that is missing or hidden, so those holes are
                // skipped.
                if (mole != null && mole.transform.localPosition.y > -30f) Play.Click(p + "laoshu/" + hole);
            }
            Host.Frame();
        }
        // The counter ends at 21, one for each mole hit.
        Assert.Equal("21", Play.Text(p + "Text"));
        Assert.True(Play.Shown(p + "openRoot"));
    });

    [Fact]
    public void ChangePictureWrapsAndOpensOnTheAnswer() => Play.Run(() =>
    {
        Level1.Enter();
        string p = Level1.Open(6) + "p/";
        Assert.True(Play.Shown(p + "1/1"));
        // Both pictures step up by one per click: picture 1 goes from 1 to 2 and picture 2 to 2,
        // which is not the answer.
        Play.Click(p + "1");
        Play.Click(p + "2");
        Assert.True(Play.Shown(p + "1/2"));
        Assert.False(Play.Shown(p + "openRoot"));
        // 2 wraps round to 1 (not 0): now 1,2.
        Play.Click(p + "1");
        Assert.True(Play.Shown(p + "1/1"));
        Assert.True(Play.Shown(p + "openRoot"));
    });

    [Fact]
    public void NineLightsToggleNeighboursAndOpenWithAllButTheMiddleLit() => Play.Run(() =>
    {
        Level1.Enter();
        string p = Level1.Open(10) + "p/";
        // The middle button lights itself and its four side neighbours 2, 4, 6 and 8.
        Play.Click(p + "btnRoot/5");
        foreach (string n in new[] { "2", "4", "5", "6", "8" }) Assert.True(Play.Shown(p + "dianLiangRoot/" + n));
        Assert.False(Play.Shown(p + "ximieRoot /5"));
        Assert.False(Play.Shown(p + "openRoot"));
        Play.Click(p + "btnRoot/5");
        // After 5 is clicked again, the other eight are clicked once each: light 5 is toggled by
        // 2, 4, 6 and 8, four times, and ends dark, while corner 1 is toggled by 1, 2 and 4 and
        // edge 2 by 1, 2 and 3, three times each, and end lit.
        foreach (string n in new[] { "1", "2", "3", "4", "6", "7", "8", "9" }) Play.Click(p + "btnRoot/" + n);
        Assert.True(Play.Shown(p + "openRoot"));
        Assert.False(Play.Shown(p + "dianLiangRoot/5"));
        // A click on the panel itself closes it.
        Play.Click(p.TrimEnd('/'));
        Host.Wait(0.5f);
        Assert.False(Play.Shown(p));
    });

    [Fact]
    public void G5OpensOnlyWhenExactlyTheAnswerLightsAreLit() => Play.Run(() =>
    {
        Level1.Enter();
        string p = Level1.Open(11) + "p/";
        Play.Click(p + "btn/1");
        Play.Click(p + "btn/2");
        Play.Click(p + "btn/3");
        Assert.False(Play.Shown(p + "openRoot"));
        // Clicking 2 again turns it off, leaving 1 and 3 lit, which is exactly the answer.
        Play.Click(p + "btn/2");
        Assert.True(Play.Shown(p + "openRoot"));
    });

    [Fact]
    public void ClickByOneByAWrongDigitRestartsTheSequence() => Play.Run(() =>
    {
        Level1.Enter();
        string p = Level1.Open(12) + "p/";
        // The second 1 breaks the sequence, so 1, 1, 2 stays shut; a fresh 1 followed by 2 opens
        // the window.
        foreach (string d in new[] { "1", "1", "2" }) Play.Click(p + "btn/" + d);
        Assert.False(Play.Shown(p + "openRoot"));
        Play.Click(p + "btn/1");
        Play.Click(p + "btn/2");
        Assert.True(Play.Shown(p + "openRoot"));
    });

    [Fact]
    public void ClickByOneByMoveBobsTheButtonAndOpensOnTheOrder() => Play.Run(() =>
    {
        Level1.Enter();
        string p = Level1.Open(13) + "p/";
        Play.Click(p + "btn/1");
        Host.Wait(0.5f);
        // Half a second after the click, button 1 sits at y = −21.
        Assert.Equal(-21f, GameObject.Find(p + "btn/1").transform.localPosition.y, 3);
        Play.Click(p + "btn/2");
        Play.Click(p + "btn/2");
        Play.Click(p + "btn/1");
        // 1, 2, 2, 1 does not open the window; only the further 2, 1 does.
        Assert.False(Play.Shown(p + "openRoot"));
        Play.Click(p + "btn/2");
        Play.Click(p + "btn/1");
        Assert.True(Play.Shown(p + "openRoot"));
    });

    [Fact]
    public void XieFuShowsRightDigitsAndHidesThemOnAWrongOne() => Play.Run(() =>
    {
        Level1.Enter();
        string p = Level1.Open(14) + "p/";
        Play.Click(p + "btn/1");
        Assert.True(Play.Shown(p + "zi/a"));
        // A wrong digit hides the digits shown so far, and the sequence starts again with 1, 2.
        Play.Click(p + "btn/1");
        Assert.False(Play.Shown(p + "zi/a"));
        Play.Click(p + "btn/1");
        Play.Click(p + "btn/2");
        Assert.True(Play.Shown(p + "openRoot"));
    });

    [Fact]
    public void SeleopRefusesOnTheWrongChoiceAndOpensOnTheRightOne() => Play.Run(() =>
    {
        Level1.Enter();
        string p = Level1.Open(15) + "p/";
        Play.Click(p + "sele1");
        // Choosing sele1 shows sele3 and hides sele2, so the right choice is reached through
        // sele3.
        Assert.True(Play.Shown(p + "sele3"));
        Assert.False(Play.Shown(p + "sele2"));
        Play.Click(p + "sele3");
        Play.Click(p + "sele2");
        Assert.True(Play.Shown(p + "openRoot"));
    });

    [Fact]
    public void APuzzleSolvedWhileADialogIsUpStaysShutAndLive() => Play.Run(() =>
    {
        Level1.Enter();
        string p = Level1.Open(12) + "p/";
        Play.Click(Level1.Bar + "Button_Voice");
        Play.Click(p + "btn/1");
        Play.Click(p + "btn/2");
        // While the voice dialog is open, the right sequence leaves the window shut.
        Assert.False(Play.Shown(p + "openRoot"));
        Play.Click("Canvas_ui/Root/voicePanel(Clone)/root/close");
        Host.Wait(0.5f);
        // After the dialog closes, the same puzzle still accepts the sequence and opens.
        Play.Click(p + "btn/1");
        Play.Click(p + "btn/2");
        Assert.True(Play.Shown(p + "openRoot"));
    });
}
