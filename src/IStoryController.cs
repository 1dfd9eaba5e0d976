/*
 * Story mode state: the current story object, whether it is over, the gold rate and head-shot
 * rewards.
 */
using UnityEngine;

public interface IStoryController
{
    GameObject currentStoryGameObject { get; }
    bool isOver { get; }
    float goldRate();
    void addHeadShot(int gold);
}
