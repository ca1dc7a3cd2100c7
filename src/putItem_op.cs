using UnityEngine;

/// <summary>
/// A spot that takes one item: clicked with that item selected, it uses the item and saves the
/// placing.
/// </summary>
public class putItem_op : baseOP
{
    public delegate void EventHandler();
    public event EventHandler clickEvent;
    public event EventHandler cantOPEvent;

    //需要的道具名字
    public string needItemName;

    void Start()
    {
        NewEventInterface.AddOnEvent(transform, Click);
    }

    void Click(Transform tr)
    {
        if (clickEvent != null)
        {
            clickEvent();
        }
        GameObject seleOBJ = gameSceneManager.instance.GetSelectOBJ();
        if (seleOBJ != null && seleOBJ.name == needItemName)
        {
            gameSceneManager.instance.useItem(needItemName);
            SQLManager.GetInstance().ChangePutItemState(SQL_save_name, LevelInGame, sceneInGame, true);
        }
        else if (cantOPEvent != null)
        {
            cantOPEvent();
        }
    }
}
