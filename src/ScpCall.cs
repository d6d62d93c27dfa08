/*
 * Runs one story script, a byte array of commands, as a Unity coroutine that drives a shared
 * StoryScp. Each command is an opcode byte followed by operands whose count and types come from
 * the matching StoryScp.scp_data signature. The command is handed to StoryScp.SetCmd, and then
 * polled each frame through UpdateCmd until it finishes. Along the way the coroutine handles
 * screen capture, nested script calls, and player skip, option and backlog input. When the host
 * requests a jump reset, reading starts again at the first byte.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScpCall
{
	private byte[] m_data;
	/// <summary>
	/// Exclusive end of the readable data, fixed at construction to the array length.
	/// </summary>
	private int m_data_end;
	/// <summary>
	/// Read cursor into m_data. GetParam advances it past each command, and CheckJump sets it back
	/// to 0.
	/// </summary>
	private int m_data_idx;

	public ScpCall(byte[] data)
	{
		m_data = data;
		m_data_end = m_data.Length;
		m_data_idx = 0;
	}

	private void Delete()
	{
		m_data = null;
	}

	/// <summary>
	/// Reads the operands for cmd using the first scp_data entry whose m_cmd matches. Each "s", "i"
	/// or "f" in its signature reads a string, int or float through SUT. Any other signature letter
	/// reads nothing. An opcode with no entry consumes only its own byte and returns an empty list.
	/// </summary>
	private List<ScpCmdParam> GetParam(StoryScp.SCP_CMD cmd, byte[] p, ref int pidx)
	{
		List<ScpCmdParam> param = new List<ScpCmdParam>();

		// Steps past the opcode byte, which the caller has already peeked at.
		CmdHead(p, ref pidx);

		foreach(var data in StoryScp.scp_data)
		{
			if(data.m_cmd != cmd){
				continue;
			}

			foreach(var str in data.m_param)
			{
				switch(str){
				case "s":
					string str_tmp;
					CmdStr(p, ref pidx, out str_tmp);
					param.Add(new ScpCmdParam(str_tmp));
					break;
				case "i":
					int nval = 0;
					CmdIdInt(p, ref pidx, ref nval);
					param.Add(new ScpCmdParam(nval));
					break;
				case "f":
					float fval = 0;
					CmdIdFloat(p, ref pidx, ref fval);
					param.Add(new ScpCmdParam(fval));
					break;
				}
			}
			break;
		}

		return param;
	}

	private void CmdHead(byte[] p, ref int idx)
	{
		idx++;
	}

	private void CmdIdInt(byte[] p, ref int idx, ref int dst)
	{
		SUT.GetByteInt(p, ref idx, ref dst);
	}

	private void CmdIdFloat(byte[] p, ref int idx, ref float dst)
	{
		SUT.GetByteFloat(p, ref idx, ref dst);
	}

	private void CmdStr(byte[] p, ref int idx, out string dst)
	{
		SUT.GetByteStr(p, ref idx, out dst);
	}

	/// <summary>
	/// Consumes a jump-reset request by clearing the flag and rewinding this script to its start,
	/// so the request is seen only once.
	/// </summary>
	private bool CheckJump(StoryScp ss)
	{
		if(ss.m_jump_reset){
			ss.m_jump_reset = false;
			m_data_idx = 0;
			return true;
		}
		return false;
	}

	public IEnumerator Update(StoryScp ss)
	{
		StoryScp.ScpCmdUpdate scp_cmd = new StoryScp.ScpCmdUpdate();

		while(!ss.m_restart && !ss.m_end){
			// A negative command means nothing is pending, so the next opcode is fetched. A
			// pending command skips this block and is polled again.
			if((int)scp_cmd.m_cmd < 0){
				scp_cmd.m_param = new ScpCmdParam();

				if(m_data_idx >= m_data_end){
					scp_cmd.m_cmd = StoryScp.SCP_CMD.END;
					break;
				}
				byte[] p = m_data;
				StoryScp.SCP_CMD cmd = (StoryScp.SCP_CMD)p[m_data_idx];
				List<ScpCmdParam> param = GetParam(cmd, p, ref m_data_idx);

				// SetCmd
				scp_cmd.m_cmd = StoryScp.SCP_CMD.NEXT;
				ss.SetCmd(cmd, param, ref scp_cmd.m_cmd, ref scp_cmd.m_param);
				if(CheckJump(ss)){
					continue;
				}
				if(scp_cmd.m_cmd == StoryScp.SCP_CMD.END){
					break;
				}
				else if(scp_cmd.m_cmd == StoryScp.SCP_CMD.NEXT){
					continue;
				}
			}

			switch(scp_cmd.m_cmd)
			{
			case StoryScp.SCP_CMD.CAPTURE:
				if(!ss.m_skip){
					// Waiting for the end of the frame lets the camera render into a fresh
					// 1280x720 texture after the frame is drawn. Any earlier texture is released
					// first.
					yield return new WaitForEndOfFrame();
					if(ss.m_render_tex != null){
						ss.m_render_tex.Release();
						ss.m_render_tex = null;
					}
					ss.m_render_tex = new RenderTexture(1280, 720, 0);
					StoryScp.main_camera.targetTexture = ss.m_render_tex;
					StoryScp.main_camera.Render();
				}
				break;
			case StoryScp.SCP_CMD.CALL:
				// Runs the named resource as a nested script against the same StoryScp and resumes
				// here once it returns.
				string nxt = "Interface/Story/scp_" + scp_cmd.m_param.m_s;
				TextAsset nx = Resources.Load<TextAsset>(nxt);
				if(nx != null){
					byte[] p = nx.bytes;
					if(p != null){
						ScpCall ns = new ScpCall(p);
						yield return ns.Update(ss);
					}
					Resources.UnloadAsset(nx);
					nx = null;
				}
				break;
			default:
				if(StoryScpWork.IsPadSkip()){
					if(scp_cmd.m_cmd != StoryScp.SCP_CMD.SELECT){
						// With skip pressed, the middle mouse button opens the scenario jump
						// instead of skipping. The loop waits frame by frame until that ends, then
						// takes its skip result.
						if(Input.GetMouseButtonDown(2)){
							ss.StartScenarioJump();
							while(true){
								yield return 0;
								if(ss.m_ScenarioJump.IsEnd()){
									break;
								}
							}
							ss.m_skip = ss.m_ScenarioJump.IsSkip();
							if(!ss.m_skip){
								ss.EndScenarioJump();
							}
						}
						else{
							ss.m_skip = true;
						}
					}
				}
				else if(StoryScpWork.IsPadOption()){
					ss.StartOption();
					yield return 0;
					ss.StartOptionDelay();
					while(true){
						yield return 0;
						ss.m_sound.Update();
						if(ss.m_StoryOption.IsEnd()){
							break;
						}
					}
					ss.EndOption();
				}
				else if(StoryScpWork.IsPadBacklog()){
					if(ss.StartBackLog()){
						yield return 0;
						ss.StartBackLogDelay();
						while(true){
							yield return 0;
							ss.m_sound.Update();
							if(StoryScpWork.IsPadBacklogBack()){
								break;
							}
						}
						ss.EndBackLog();
					}
				}
				yield return 0;
				break;
			}

			// Relies on UpdateCmd invoking the callback before it returns; its result decides
			// whether the command stays pending or a new one is fetched.
			StoryScp.ScpCmdUpdate callback = null;
			ss.UpdateCmd(r => {
				callback = r;
			}, scp_cmd);
			scp_cmd.m_cmd = callback.m_cmd;
			scp_cmd.m_next = callback.m_next;
			scp_cmd.m_param = callback.m_param;
			if(CheckJump(ss)){
				continue;
			}
		}

		Delete();
	}
}
