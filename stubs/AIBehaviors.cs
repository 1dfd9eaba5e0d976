// Stand-in for the AI behaviours plug-in: a trigger runs Init once, then Evaluate each time the state
// machine asks whether it fired.
using UnityEngine;

public class AIBehaviors : MonoBehaviour
{
	/// <summary>Asks a trigger of this state machine whether it fired.</summary>
	public bool Fired(BaseTrigger trigger) { return trigger.HandleEvaluate(this); }
}

public abstract class BaseTrigger : MonoBehaviour
{
	bool inited;

	protected abstract void Init();
	protected abstract bool Evaluate(AIBehaviors fsm);

	public bool HandleEvaluate(AIBehaviors fsm)
	{
		if (!inited) { Init(); inited = true; }
		return Evaluate(fsm);
	}
}
