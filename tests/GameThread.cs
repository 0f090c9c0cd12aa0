using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;
using The_Gravity_Effect_2_The_Rise_Of_The;
using Xunit;

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<GameThread> { }

/// <summary>
/// Runs the tests' games one after another on one thread, which owns the OpenGL context. Each
/// game starts as Program starts it, on a menu left as a new process has it.
/// </summary>
public sealed class GameThread : IDisposable
{
    readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
    readonly Thread thread;

    public GameThread()
    {
        thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); });
        thread.Start();
    }

    public void Run(string[] args, Action<Game1> test)
    {
        Exception failure = null;
        using ManualResetEventSlim done = new ManualResetEventSlim();
        work.Add(() =>
        {
            try
            {
                Menu.current_Vehicle = 0;
                Menu.SelectUpgrade = false;
                Menu.showUpgradeTutorial = true;
                Menu.whiteboardanimator = 0;
                using Game1 game = new Game1(args);
                game.RunOneFrame();
                test(game);
            }
            catch (Exception e)
            {
                failure = e;
            }
            done.Set();
        });
        done.Wait();
        if (failure != null)
            ExceptionDispatchInfo.Capture(failure).Throw();
    }

    public static void Frames(Game1 game, int count)
    {
        for (int i = 0; i < count; i++)
            game.RunOneFrame();
    }

    public void Dispose()
    {
        work.CompleteAdding();
        thread.Join();
    }
}
