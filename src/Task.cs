using System.Collections.Generic;

/// <summary>
/// Base of Timer: a task is updated by updateAll from the moment start registers it until it stops.
/// </summary>
public abstract class Task
{
    private static List<Task> tasks = new List<Task>();
    private static int nextId = 1;

    protected int id;

    //登记任务，返回id（从1开始，0代表没有任务）
    public int start()
    {
        id = nextId++;
        tasks.Add(this);
        return id;
    }

    public void stop()
    {
        tasks.Remove(this);
    }

    protected abstract void onUpdate();

    public static void remove(int id)
    {
        tasks.RemoveAll(t => t.id == id);
    }

    public static void updateAll()
    {
        // Callbacks may add, stop or remove tasks, so this runs over a copy and skips the removed.
        foreach (Task t in tasks.ToArray())
        {
            if (tasks.Contains(t))
            {
                t.onUpdate();
            }
        }
    }
}
