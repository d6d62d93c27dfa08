/*
 * Runs commands and keeps their history on an undo stack and a redo stack, reached through the
 * static inst set by the last instance built. Undo reverses the newest command and moves it to the
 * redo stack; Redo moves it back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// コマンドマネージャ.
/// </summary>
public class Wmt_CommandManager
{	
	public static Wmt_CommandManager inst;

	Stack<Wmt_Command> undoStack = new Stack<Wmt_Command>();
	Stack<Wmt_Command> redoStack = new Stack<Wmt_Command>();

	public Wmt_CommandManager()
	{
		inst = this;
	}

	public void Do(Wmt_Command command)
	{
		command.Do();

		undoStack.Push(command);
		// Running a new command discards the redo history.
		redoStack.Clear();
	}

	public void Clear()
	{
		undoStack.Clear();
		redoStack.Clear();
	}

	public void Undo()
	{
		if(undoStack.Count == 0) return;

		var command = undoStack.Pop();
		command.Undo();

		redoStack.Push(command);
	}

	public void Redo()
	{
		if(redoStack.Count == 0) return;

		var command = redoStack.Pop();
		command.Redo();

		undoStack.Push(command);
	}

	public bool CanUndo()
	{
		return undoStack.Count > 0;
	}

	public bool CanRedo()
	{
		return redoStack.Count > 0;
	}
}
