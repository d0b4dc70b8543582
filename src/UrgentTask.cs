/*
 * Tracks one task defined by an UrgentTaskTemplate. Excute calls of the matching type add to a
 * counter clamped to the template's target, the task becomes completed when the counter reaches
 * it, and onExcute fires after each accepted update. description and progress format the template
 * text and the current count for display.
 */
using DG.Tweening;
using UnityEngine;

public class UrgentTask
{

    public enum State
    {
        processing,
        completed
    }

    public System.Action<UrgentTask> onExcute;

    public UrgentTask(UrgentTaskTemplate t)
    {
        this.template = t;
        this.state = UrgentTask.State.processing;
        this.instanceValue = 0;
    }

	public State state { get; private set; }
	public UrgentTaskTemplate template { get; private set; }
    public int instanceValue { get; private set; }
	public string description
    {
        get
        {
            string des = StringTemplate.Tem(template.description).text;
            return string.Format(des, template.value);
        }
    }
	public string progress
    {
        get
        {
            return string.Format("{0}/{1}", instanceValue, template.value);
        }
    }

	/// <summary>
	/// Shorthand that advances progress by one.
	/// </summary>
	public bool Excute(UrgentTaskType type)
	{
		return Excute(type, 1);
	}
    public bool Excute(UrgentTaskType type, int value)
    {
        if(this.template.type == type && this.state == State.processing)
        {
            // The lower bound of 0 means a negative value can reduce progress but not below zero;
            // with target 5, count 4 and value 3 the count becomes 5 and the task completes.
            instanceValue = Mathf.Clamp(value + instanceValue, 0, template.value);
            if(instanceValue == template.value)
            {
                state = State.completed;
            }
            if(onExcute != null)
            {
                onExcute(this);
            }
            // Returns true whenever the update was accepted, even if the clamp left the count
            // unchanged.
            return true;
		}
		return false;
    }
}
