/*
 * On start, advances the shared counter if its manager exists, then calls onOpen.
 */
using UnityEngine;

public class ChangeJQ : baseGuizi
{
    void Start()
    {

        if (jieqiManager.instance != null)
        {

            jieqiManager.instance.changeJQ();
        }


        onOpen();
    }

}
