/*
 * Lists the two TTS queue modes, Flush and Add.
 */
using UnityEngine;

public enum TTSQueueMode
{
    Flush,
    Add,
}
