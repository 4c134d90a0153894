// The example: does the engine's part for Cars on the stand-in in stubs/. Each line of standard input
// is one frame: "Vertical1=1" sets an axis until a later line changes it, a bare token such as "b1"
// is that button pressed on that frame only. After each frame it prints one line for each player.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scene scene = new Scene();
string line;
while ((line = Console.ReadLine()) != null)
{
    List<string> buttons = new List<string>();
    foreach (string token in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
    {
        string[] axis = token.Split('=');
        if (axis.Length == 2)
        {
            Input.axes[axis[0]] = float.Parse(axis[1]);
        }
        else
        {
            buttons.Add(token);
        }
    }
    scene.Frame(buttons.ToArray());
    for (int player = 1; player <= 4; player++)
    {
        Rigidbody2D car = scene.CarOf(player);
        Vector3 position = car.transform.position;
        Vector3 label = scene.labels[player - 1].transform.position;
        Console.WriteLine($"frame {scene.frame} player {player} {car.name} at ({position.x:F2}, {position.y:F2}) rotation {car.rotation:F2} label ({label.x:F1}, {label.y:F1})");
    }
}

// The scene as the engine builds it: four cars, four labels, the main camera and Cars, then Start
public class Scene
{
    public readonly Rigidbody2D[] cars = new Rigidbody2D[4];
    public readonly Text[] labels = new Text[4];
    public readonly Cars script = new Cars();
    public int frame;
    // Physics steps that each frame holds: 1 at 50 frames a second, 2 at 25, 0 on a frame between
    // steps above 50
    public int stepsPerFrame = 1;

    public Scene()
    {
        Camera.main = new Camera();
        Input.axes.Clear();
        Input.buttonsDown.Clear();
        for (int i = 0; i < 4; i++)
        {
            // Cars stand 3 units apart, facing up
            cars[i] = new Rigidbody2D { name = "Car" + (i + 1) };
            cars[i].transform.position = new Vector3(i * 3f - 4.5f, 0f, 0f);
            labels[i] = new Text();
            Input.axes["Horizontal" + (i + 1)] = 0f;
            Input.axes["Vertical" + (i + 1)] = 0f;
        }
        script.car1 = cars[0];
        script.car2 = cars[1];
        script.car3 = cars[2];
        script.car4 = cars[3];
        script.p1Text = labels[0];
        script.p2Text = labels[1];
        script.p3Text = labels[2];
        script.p4Text = labels[3];
        script.acceleration = 50f;
        script.steering = 2f;
        Call("Start");
    }

    // One frame: the buttons pressed on it, then for each physics step Cars' FixedUpdate and the
    // step for each car, then Cars' Update
    public void Frame(params string[] buttons)
    {
        Input.buttonsDown.Clear();
        Input.buttonsDown.UnionWith(buttons);
        for (int step = 0; step < stepsPerFrame; step++)
        {
            Call("FixedUpdate");
            foreach (Rigidbody2D car in cars)
            {
                car.Step();
            }
        }
        Call("Update");
        frame++;
    }

    // The car that a player drives now
    public Rigidbody2D CarOf(int player)
    {
        FieldInfo field = typeof(Cars).GetField("player" + player, BindingFlags.NonPublic | BindingFlags.Instance);
        return (Rigidbody2D)field.GetValue(script);
    }

    // Start, FixedUpdate and Update are private: the engine calls them by name
    private void Call(string method)
    {
        typeof(Cars).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(script, null);
    }
}
