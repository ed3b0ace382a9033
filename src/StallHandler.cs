/*
 * Declares an empty class with no state or behaviour.
 */
using UnityEngine;

public class StallHandler
{
    public StallHandler()
    {
    }
}
