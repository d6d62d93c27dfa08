/*
 * Wraps one edit as three delegates, and Do, Undo and Redo each just invoke their own delegate.
 */
using UnityEngine;

/// <summary>
/// コマンド.
/// </summary>
public class Wmt_Command
{
	System.Action doAction;
	System.Action redoAction;
	System.Action undoAction;

	public Wmt_Command(System.Action doAction, System.Action undoAction, System.Action redoAction)
	{
		this.doAction = doAction;
		this.undoAction = undoAction;
		this.redoAction = redoAction;
	}

	public Wmt_Command(System.Action doAction, System.Action undoAction)
	{
		this.doAction = doAction;
		this.undoAction = undoAction;
		// When no separate redo action is given, redoing repeats the do action.
		this.redoAction = doAction;
	}

	public void Do()
	{
		doAction();
	}

	public void Undo()
	{
		undoAction();
	}

	public void Redo()
	{
		redoAction();
	}
}
