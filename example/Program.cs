/*
 * Runs the scene host as a console loop. Stdin lines are read on a background thread into a
 * BlockingCollection, while the main thread takes one command at a time. When no command is
 * waiting, it advances a frame and sleeps 15 ms so the scene keeps running between inputs. The
 * loop ends on quit, at end of input once the queue is drained, or on an engine quit request.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

BuildSettings.Register();
SceneManager.LoadScene(0);
var lines = new BlockingCollection<string>();
new Thread(() =>
{
    string line;
    while ((line = Console.ReadLine()) != null) lines.Add(line);
    lines.CompleteAdding();
}) { IsBackground = true }.Start();

while (!Engine.QuitRequested)
{
    if (lines.TryTake(out var line)) { if (!Command(line.Trim())) break; }
    else if (lines.IsCompleted) break;
    else { Engine.Frame(); Thread.Sleep(15); }
}

static bool Command(string line)
{
    // At most three parts, so the last argument keeps its spaces: "type idField 15C 12" gives the
    // text "15C 12". A missing argument throws IndexOutOfRangeException, which the catch below
    // prints with the line.
    var w = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (w.Length > 0 ? w[0] : "")
        {
            case "": break;
            case "quit": return false;
            case "scene":
                if (int.TryParse(w[1], out int index)) SceneManager.LoadScene(index); else SceneManager.LoadScene(w[1]);
                Engine.Frame();
                break;
            case "click": Host.Click(w[1]); break;
            case "type": Host.Type(w[1], w.Length > 2 ? w[2] : ""); break;
            case "pick": Host.Pick(w[1], int.Parse(w[2])); break;
            case "key": Host.Key(Enum.Parse<KeyCode>(w[1], true)); break;
            case "wait": Host.Wait(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
            case "event": Host.Event(w[1], w[2]); break;
            case "show": Console.Write(Host.Show()); break;
            default: Console.WriteLine("commands: scene NAME|INDEX, click NAME, type NAME TEXT, pick NAME INDEX, key KEYCODE, wait SECONDS, event NAME METHOD, show, quit"); break;
        }
    }
    catch (Exception e) { Console.WriteLine(line + ": " + e.Message); }
    return true;
}
