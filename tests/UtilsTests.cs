/*
 * Checks the Utils helpers: a typed-text displayer driven by frames, a cubic Bezier curve, a
 * function built as a sum of terms, and angle conversions. Only the displayer needs the host; the
 * other tests are plain calculations.
 */
using UnityEngine;
using UnityEngine.UI;
using Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UtilsTests {

    [Fact]
    public void TypedTextRevealsACharacterEachDelayThenFades() {
        Host.Reset();
        GameObject label = new GameObject("Label");
        // The object stays inactive until the displayer's text field is assigned, so the displayer
        // is not enabled without it.
        label.SetActive(false);
        Text text = label.AddComponent<Text>();
        TextDisplayer displayer = label.AddComponent<TextDisplayer>();
        displayer.text = text;
        label.SetActive(true);
        // Enabled with nothing to show, the text starts empty and transparent.
        Assert.Equal("Text \"\" alpha 0.00", text.ToString());

        displayer.DisplayText("abc", 0.1f, 0.5f);
        // Six frames pass one 0.1 second delay and show "a" at full alpha; by 19 frames all three
        // letters show, and by 49 frames the 0.5 second fade has ended and Displaying is false.
        Host.Run(6);
        Assert.Equal("Text \"a\" alpha 1.00", text.ToString());
        Host.Run(13);
        Assert.Equal("Text \"abc\" alpha 1.00", text.ToString());
        Host.Run(30);
        Assert.Equal("Text \"abc\" alpha 0.00", text.ToString());
        Assert.False(displayer.Displaying);

        // A new call restarts; a fade of zero leaves the text shown.
        displayer.DisplayText("xy", 0.1f, 0);
        Assert.Equal("Text \"\" alpha 1.00", text.ToString());
        Host.Run(100);
        Assert.Equal("Text \"xy\" alpha 1.00", text.ToString());
    }

    [Fact]
    public void BezierEvaluatesTheCubicThroughItsPoints() {
        Bezier curve = new Bezier();
        // With no points, Evaluate gives the origin; with one point, it returns that point object
        // itself.
        Assert.Equal((0.0, 0.0), (curve.Evaluate(1.0).X, curve.Evaluate(1.0).Y));
        curve.Points.Add(new Bezier.BPoint(0, 0));
        Assert.Same(curve.Points[0], curve.Evaluate(2.0));
        curve.Points.Add(new Bezier.BPoint(3, 3, new Bezier.BHandle(0, -1), new Bezier.BHandle(0, 1)));

        Bezier.Point half = curve.Evaluate(0.5);
        Assert.Equal((1.875, 1.125), (half.X, half.Y));
        // A parameter above 1 returns the last point object, and one below 0 gives the first
        // point's position.
        Assert.Same(curve.Points[1], curve.Evaluate(7.2));
        Assert.Equal((0.0, 0.0), (curve.Evaluate(-1.0).X, curve.Evaluate(-1.0).Y));

        // Lerp at 0.25 from (0, 0) to (3, 3) gives (0.75, 0.75); adding (1, 1) and subtracting
        // (0.5, 0) gives (1.25, 1.75).
        Vector2 v = (Vector2)(Bezier.Point.Lerp(curve.Points[0], curve.Points[1], 0.25) + (Bezier.Point)new Vector2(1, 1) - new Bezier.Point(0.5, 0));
        Assert.Equal(new Vector2(1.25f, 1.75f), v);
    }

    [Fact]
    public void FunctionSumsItsTermsAndPrintsThem() {
        Function f = new Function();
        f.Terms.Add(new Function.Monomial(2));
        f.Terms.Add(new Function.Monomial(1, 3));
        // Monomial(2) prints with coefficient 1, and the terms are joined with " + " in the order
        // they were added.
        Assert.Equal("1x^2 + 3x^1", f.ToString());
        f.Terms.Add(new Function.Sine(2, 4));
        f.Terms.Add(new Function.Exponential(2, 3));
        // At x = 1 the four terms give 1, 3, 2 and 6.
        Assert.Equal(1 + 3 + 2 + 6, f.Evaluate(1.0), 9);
    }

    [Fact]
    public void AngleMathCoversEveryQuadrant() {
        Assert.Equal(45, Math.VectorToAngle(1, 1), 4);
        Assert.Equal(135, Math.VectorToAngle(-1, 1), 4);
        Assert.Equal(-135, Math.VectorToAngle(new Vector2(-1, -1)), 4);
        Assert.Equal(180, Math.VectorToAngle(-1, 0), 4);
        // The zero vector yields -90.
        Assert.Equal(-90, Math.VectorToAngle(0, 0));
        Vector2 up = Math.AngleToVector(90);
        Assert.Equal(0, up.x, 5);
        Assert.Equal(1, up.y, 5);
        // RandomSign returns either 1 or -1.
        Assert.Equal(1, System.Math.Abs(Math.RandomSign()));
    }
}
