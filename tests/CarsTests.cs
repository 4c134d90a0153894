// Seating, driving, swapping and labels, run through the example's Scene, which joins Cars to the stand-in.
// Input and Camera.main are static, so the tests stay in this one class, which xunit runs one test at a time.
using System;
using UnityEngine;
using Xunit;

public class CarsTests
{
    private static Vector3[] Positions(Scene scene) => Array.ConvertAll(scene.cars, car => car.transform.position);

    [Fact]
    public void SeatedPlayerDrivesOwnCarForwardAlongItsNose()
    {
        Scene scene = new Scene();
        Vector3[] start = Positions(scene);
        Input.axes["Vertical2"] = 1f;
        scene.Frame();
        float firstSpeed = scene.cars[1].velocity.y;
        scene.Frame();

        Assert.True(firstSpeed > 0f);
        Assert.True(scene.cars[1].velocity.y > firstSpeed);
        Assert.Equal(start[1].x, scene.cars[1].transform.position.x, 0.0001f);
        Assert.True(scene.cars[1].transform.position.y > start[1].y);
        foreach (int other in new[] { 0, 2, 3 })
        {
            Assert.Equal(start[other], scene.cars[other].transform.position);
        }

        // At half the frame rate, two physics steps a frame, the car speeds up and turns just as much
        Scene half = new Scene { stepsPerFrame = 2 };
        Scene full = new Scene();
        Input.axes["Vertical2"] = 1f;
        Input.axes["Horizontal2"] = 1f;
        half.Frame();
        half.Frame();
        for (int frame = 0; frame < 4; frame++)
        {
            full.Frame();
        }
        Assert.NotEqual(0f, full.cars[1].rotation);
        Assert.Equal(full.cars[1].rotation, half.cars[1].rotation);
        Assert.Equal(full.cars[1].transform.position, half.cars[1].transform.position);
    }

    [Fact]
    public void SteeringTurnsMoreAtSpeedMirroredWhenReversingAndNotWhenStopped()
    {
        Scene scene = new Scene();
        Input.axes["Vertical1"] = 1f;
        Input.axes["Vertical2"] = -1f;
        scene.Frame();
        Input.axes["Horizontal1"] = 1f;
        Input.axes["Horizontal2"] = 1f;
        Input.axes["Horizontal3"] = 1f;
        scene.Frame();
        float firstTurn = scene.cars[0].rotation;
        scene.Frame();

        // Forward: clockwise, and more on the faster second frame
        Assert.True(firstTurn < 0f);
        Assert.True(scene.cars[0].rotation - firstTurn < firstTurn);
        // Reversing: the other way; standing still: not at all
        Assert.True(scene.cars[1].rotation > 0f);
        Assert.Equal(0f, scene.cars[2].rotation);
    }

    [Fact]
    public void SidewaysSlideIsPushedBackOnEitherSide()
    {
        Scene scene = new Scene();
        scene.cars[0].velocity = new Vector2(3f, 0f);
        scene.cars[1].velocity = new Vector2(-3f, 0f);
        // A positive angular velocity takes the normal from the car's other side
        scene.cars[1].angularVelocity = 10f;
        scene.Frame();

        Assert.InRange(scene.cars[0].velocity.x, 0f, 2.9f);
        Assert.InRange(scene.cars[1].velocity.x, -2.9f, 0f);
    }

    [Fact]
    public void SwapTakesEffectFromTheFrameAfterThePress()
    {
        Scene scene = new Scene();
        Input.axes["Vertical1"] = 1f;
        Input.axes["Vertical2"] = -1f;
        scene.Frame("b1");

        // On the frame of the press each player still drives their own car
        float car1Speed = scene.cars[0].velocity.y;
        float car2Speed = scene.cars[1].velocity.y;
        Assert.True(car1Speed > 0f);
        Assert.True(car2Speed < 0f);

        scene.Frame();
        Assert.True(scene.cars[1].velocity.y > car2Speed);
        Assert.True(scene.cars[0].velocity.y < car1Speed);
    }

    [Fact]
    public void EveryButtonSwapsThePresserWithThatCarsDriverAndOwnCarChangesNothing()
    {
        Scene scene = new Scene();
        // seat[p] is the car that player p drives, kept by the swap rule
        int[] seat = { 0, 1, 2, 3, 4 };
        Random random = new Random(7);
        for (int frame = 0; frame < 200; frame++)
        {
            int player = random.Next(1, 5);
            int car = random.Next(1, 5);
            scene.Frame("abcd"[car - 1].ToString() + player);
            int driver = Array.IndexOf(seat, car, 1);
            seat[driver] = seat[player];
            seat[player] = car;
            for (int other = 1; other <= 4; other++)
            {
                Assert.Same(scene.cars[seat[other] - 1], scene.CarOf(other));
            }
        }
    }

    [Fact]
    public void LabelsStandOneUnitAboveTheirPlayersCarsAsUpdateRuns()
    {
        // Update runs after the frame's physics steps, so the labels stand over where the cars are now
        Scene scene = new Scene();
        Input.axes["Vertical1"] = 1f;
        scene.Frame();
        scene.Frame("b1");
        Vector3[] now = Positions(scene);
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(Camera.main.WorldToScreenPoint(now[i] + Vector3.up), scene.labels[i].transform.position);
        }

        // After the swap, labels 1 and 2 follow the cars their players now drive
        scene.Frame();
        now = Positions(scene);
        Assert.Equal(Camera.main.WorldToScreenPoint(now[1] + Vector3.up), scene.labels[0].transform.position);
        Assert.Equal(Camera.main.WorldToScreenPoint(now[0] + Vector3.up), scene.labels[1].transform.position);
    }
}
