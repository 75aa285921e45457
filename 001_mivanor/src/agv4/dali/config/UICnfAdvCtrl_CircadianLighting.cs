/*
 * Holds a user input control's settings: input instances, a parallel list of command strings,
 * feedback codes, region references and a list of integer sunrise/sunset values. addInputInstance
 * and removeInputInstance can keep the command list the same length as the instance list, so
 * command i belongs to instance i, padding with "D254". The feedback queries read Feedbacks by
 * position and use entry 0 as the reference state. saveToStream and loadFromTokenStream write and
 * read the same named entries. Instances are stored by UUID and regions by their index in the
 * owning configuration's Regions list, so that list must have the same order when saving and
 * loading.
 */
using mivanor.agv4.dali.objs;
using mivanor.agv4.util;
using System;
using System.Collections.Generic;
using System.IO;

namespace mivanor.agv4.dali.config
{
	public class UICnfAdvCtrl_CircadianLighting : UICnfUserInputControls
	{
		/**
		 * For group UI, when assign instances, first instance affects the colors
		 * and others are master controllers.
		 */
		public int addInputInstance(DALI103InputInstance inst , bool syncPairCMDS)
		{
			// An instance already in the list is not added again; its existing index is returned,
			// so duplicates never appear.
			int instInx = this.InputInstance.IndexOf(inst);
			if (instInx < 0) {
				this.InputInstance.Add(inst);
				instInx = this.InputInstance.Count - 1;
			}

			if (syncPairCMDS) {
				// Trims from the end, then pads with "D254". For example, 3 instances and 1
				// command give commands [c0, "D254", "D254"]. When syncPairCMDS is false, the
				// counts may differ.
				while (ControlCommand.Count > InputInstance.Count) {
					ControlCommand.RemoveAt(ControlCommand.Count -1);
				}
				while (ControlCommand.Count < InputInstance.Count) {
					this.ControlCommand.Add("D254");
				}
			}
			return instInx;
		}
		public int removeInputInstance(DALI103InputInstance inst , bool syncPairCMDS)
		{
			int origInx = InputInstance.IndexOf(inst);

			// IndexOf gives -1 for an absent instance; that -1 is returned and neither list is
			// changed.
			if (origInx < 0) {
				return origInx;
			}

			InputInstance.RemoveAt(origInx);

			// The command paired with the removed instance is dropped first, then the list is
			// trimmed or padded to one command per instance.
			if (syncPairCMDS) {
				if (origInx < ControlCommand.Count) {
					ControlCommand.RemoveAt(origInx);
				}
				while (ControlCommand.Count > InputInstance.Count) {
					ControlCommand.RemoveAt(ControlCommand.Count -1);
				}
				while (ControlCommand.Count < InputInstance.Count) {
					ControlCommand.Add("D254");
				}
			}
			return origInx;
		}
		/**
		 * Is there only 2 feedback type ("Active", "Deactive")?
		 */
		public bool isFeedbackOnlyTwoStates()
		{
			// Zero, one or two entries count as two states, even if they are equal. Longer lists
			// count distinct values: ["A","B","A"] has 2 and returns true, ["A","B","C"] has 3 and
			// returns false.
			if (Feedbacks.Count <= 2) {
				return true;
			}

			List<string> feedbackTypes = new List<string>();

			for (int inx = 0; inx < Feedbacks.Count; inx++) {
				if (!feedbackTypes.Contains(Feedbacks[inx])) {
					feedbackTypes.Add(Feedbacks[inx]);
				}
			}

			return feedbackTypes.Count == 2;
		}
		/**
		 * Return the first non deactive feedback.
		 */
		public string getActiveFeedback()
		{
			// Entry 0 is treated as the deactive value, so the first entry that differs is
			// returned. If all entries match, entry 1 is returned, which needs at least two
			// entries.
			for (int inx = 1; inx < Feedbacks.Count; inx++) {
				if (Feedbacks[0] != Feedbacks[inx]) {
					return Feedbacks[inx];
				}
			}
			return this.Feedbacks[1];
		}
		/**
		 * Check if the feedback now is active.
		 * @param code : special Feedback code.
		 * @return : TRUE if the feedback is deactive.
		 */
		public bool isFeedbackDeactive(string code)
		{
			int cswCnt = getCommandStateCount();
			// Command i pairs with feedback i+1. For example, with commands ["D0","D254"] and
			// feedbacks ["X","Y","X"], code "D254" matches i=1 and Feedbacks[2] equals
			// Feedbacks[0], so the result is true. A code that matches no command is compared with
			// entry 0 itself.
			for (int inx = 0; inx < cswCnt; inx++) {
				if (code == getCommandCode(inx)) {
					return Feedbacks[0] == Feedbacks[inx + 1];
				}
			}
			return Feedbacks[0] == code;
		}
		public int getCommandStateCount()
		{
			return ControlCommand.Count;
		}
		public string getCommandCode(int inx)
		{
			// An index at or past the end yields an empty string; a negative index is not caught
			// here.
			if (ControlCommand.Count <= inx) {
				return "";
			}
			return this.ControlCommand[inx];
		}
		public virtual void saveToStream(UIConfiguration owner , StreamWriter otBuf)
		{
			SerializeSaver.saveToStream(otBuf, "Enabled", this.Enabled ? "TRUE" : "FALSE", true);
			SerializeSaver.saveToStream(otBuf, "RunInGateway", this.RunInGateway ? "TRUE" : "FALSE", true);
			SerializeSaver.saveToStream(otBuf, "ControlType", getControlTypeName(), true);
			SerializeSaver.saveToStream(otBuf, "ControlCommand", this.ControlCommand.ToArray(), true);
			{
				List<string> svArr = new List<string>();
				// Null instances are skipped, so the saved UUID list can be shorter than
				// ControlCommand.
				for (int iCtl = 0; iCtl < this.InputInstance.Count; iCtl++) {
					if (InputInstance[iCtl] != null) {
						svArr.Add(InputInstance[iCtl].getUUID());
					}
				}
				SerializeSaver.saveToStream(otBuf, "InputInstance", svArr.ToArray(), true);
			}
			SerializeSaver.saveToStream(otBuf, "InputBehaviour", getInputBehaviourName(), true);
			SerializeSaver.saveToStream(otBuf, "InputTiming", InputTiming, true);
			SerializeSaver.saveToStream(otBuf, "CtrlAddParas", ControlAdditionParameters.ToArray(), true);
			SerializeSaver.saveToStream(otBuf, "Feedback", this.Feedbacks.ToArray(), true);
			{
				List<int> regList = new List<int>();
				for (int iReg = 0; iReg < ControlRegions.Count; iReg++) {
					// A region not found in owner.Regions gives -1 and is left out of the saved
					// list.
					int regCode = owner.Regions.IndexOf(ControlRegions[iReg]);
					if (regCode != -1) {
						regList.Add(regCode);
					}
				}
				SerializeSaver.saveToStream(otBuf, "ControlRegions", regList.ToArray(), true);
			}
			SerializeSaver.saveToStream(otBuf, "SunriseSunset", SunriseSunsetTime.ToArray(), false);
		}
		public virtual void loadFromTokenStream(UIConfiguration uiFile , SerialTokens tks)
		{
			Enabled = tks.getSubTokenStringByName("Enabled", "FALSE") == "TRUE";
			RunInGateway = tks.getSubTokenStringByName("RunInGateway", "FALSE") == "TRUE";
			ControlType = getControlTypeByName(tks.getSubTokenStringByName("ControlType", ""));
			ControlCommand.Clear();
			ControlCommand.AddRange(tks.getSubTokenStringArrayByName("ControlCommand"));
			{
				// UUIDs the configuration cache does not resolve are dropped. ControlCommand is
				// not re-padded here, so after loading the two lists can differ in length.
				string[] svArr = tks.getSubTokenStringArrayByName("InputInstance");
				InputInstance.Clear();
				for (int iCtl = 0; iCtl < svArr.Length; iCtl++) {
					DALI103InputInstance ivcInst = uiFile.getCachedInstanceByUUID(svArr[iCtl]);
					if (ivcInst != null) {
						InputInstance.Add(ivcInst);
					}
				}
			}
			InputBehaviour = getInputBehaviourByName(tks.getSubTokenStringByName("InputBehaviour", "Press Down"));
			InputTiming = tks.getSubTokenStringByName("InputTiming", "BTN:400mS,800mS,400mS,120S;");
			ControlAdditionParameters.Clear();
			ControlAdditionParameters.AddRange(tks.getSubTokenStringArrayByName("CtrlAddParas"));
			{
				SerialTokens tok = tks.findSubTokenByName("Feedback");
				this.Feedbacks.Clear();
				if (tok != null) {
					this.Feedbacks.AddRange(tok.values);
				}
			}
			{
				SerialTokens regTok = tks.findSubTokenByName("ControlRegions");
				ControlRegions.Clear();
				if (regTok != null) {
					for (int iArr = 0; iArr < regTok.values.Count; iArr++) {
						int regInx;
						// Entries that do not parse, or that fall outside 0 to Regions.Count-1,
						// are ignored.
						if ((int.TryParse(regTok.values[iArr], out regInx)) && (regInx >= 0) && (regInx < uiFile.Regions.Count)) {
							ControlRegions.Add(uiFile.Regions[regInx]);
						}
					}
				}
			}
			{
				SerialTokens regTok = tks.findSubTokenByName("SunriseSunset");
				SunriseSunsetTime.Clear();
				if (regTok != null) {
					for (int iArr = 0; iArr < regTok.values.Count; iArr++) {
						int tm;
						// Non-integer entries are skipped, so the loaded list can be shorter than
						// the saved one.
						if (int.TryParse(regTok.values[iArr], out tm)) {
							SunriseSunsetTime.Add(tm);
						}
					}
				}
			}
		}
		public List<UICnfRegion> ControlRegions = new List<UICnfRegion>();
		public List<int> SunriseSunsetTime = new List<int>();
	}
}
