/*
 * Region-level user input control settings that fill in default commands, feedback codes and
 * output colours for each control type, and answer feedback and command queries. The constructor
 * sets input behaviour and timing for one- and two-state types, then calls initData. The
 * SmartOccupancy getters turn slots of ReservedAdditionVars into "#RGVAR_" names. copyFrom
 * rebuilds this object's lists from another instance.
 */
using mivanor.agv4.dali.objs;
using System;
using System.Collections.Generic;

namespace mivanor.agv4.dali.config
{
	/**
	 * User Input Control operation for Region.
	 */
	public class UICnfRegionUserInputControl : UICnfUserInputControls
	{
		public List<int> ControlCommandStateNumber = new List<int>();
		/**
		 * The addition variables are for SmartOccupancy Control.
		 * Index 0 : Last Occupancy level
		 * Index 1 : Max Occupancy level.
		 * Index 2 : Off level.
		 * Index 3 : StayOnTime during empty start.
		 * Index 4 : Target Lux.
		 */
		public List<int> ReservedAdditionVars = new List<int>();
		public List<string> ReservedAdditionVarMemo = new List<string>();
		public List<int> ReservedAdditionUInt32 = new List<int>();
		public List<string> ReservedAdditionUInt32Memo = new List<string>();

		public string getSmartOccupancyLastLevelRegVar()
		{
			// Each getter appends the stored number, so ReservedAdditionVars[0] = 7 gives
			// "#RGVAR_7". The list must already hold that slot.
			return "#RGVAR_" + ReservedAdditionVars[0];
		}

		public string getSmartOccupancyMaxLevelRegVar()
		{
			return "#RGVAR_" + ReservedAdditionVars[1];
		}

		public string getSmartOccupancyOffLevelRegVar()
		{
			return "#RGVAR_" + ReservedAdditionVars[2];
		}

		public string getSmartOccupancyStayOnTimeRegVar()
		{
			return "#RGVAR_" + ReservedAdditionVars[3];
		}

		public string getSmartOccupancyTargetLuxRegVar()
		{
			return "#RGVAR_" + ReservedAdditionVars[4];
		}
		
		public string getSmartOccupancyMinLevelRegVar()
		{
			// Reads slot 5, so this getter needs six entries in ReservedAdditionVars.
			return "#RGVAR_" + ReservedAdditionVars[5];
		}

		public UICnfRegionUserInputControl(ControlTypes defType)
		{
			this.ControlType = defType;
			if (ControlType == ControlTypes.OneState) {
				InputBehaviour = UICnfUserInputControls.InputBehaviours.PressDown;
				InputTiming = "BTN:400mS,800mS,400mS,120S;";
			}
			else if (this.ControlType == ControlTypes.TwoState) {
				InputBehaviour = UICnfUserInputControls.InputBehaviours.PressDown;
				InputTiming = "BTN:400mS,800mS,400mS,120S;";
			}
			initData();
		}
		public void initData()
		{
			// Only missing entries are added, so values already loaded or set are kept. For
			// TwoState the defaults are commands ["D0","D254"], three feedbacks whose first and
			// third are equal, and two colour states.
			if (ControlType == ControlTypes.OneState) {
				if (ControlCommand.Count < 1) {
					ControlCommand.Add("D0");
				}
				if (Feedbacks.Count < 1) {
					Feedbacks.Add("254.3.0.0");
				}
				if (Feedbacks.Count < 2) {
					this.Feedbacks.Add("254.0.0.3");
				}
			}
			else if (this.ControlType == ControlTypes.TwoState) {
				if (this.ControlCommand.Count < 1) {
					this.ControlCommand.Add("D0");
				}
				if (this.ControlCommand.Count < 2) {
					this.ControlCommand.Add("D254");
				}
				if (Feedbacks.Count < 1) {
					Feedbacks.Add("254.3.0.0");
				}
				if (Feedbacks.Count < 2) {
					Feedbacks.Add("254.0.0.3");
				}
				if (Feedbacks.Count < 3) {
					this.Feedbacks.Add("254.3.0.0");
				}
				if (OutputColor.Count < 1) {
					OutputColor.Add(new DALI209ColorOutputState());
				}
				if (OutputColor.Count < 2) {
					OutputColor.Add(new DALI209ColorOutputState());
				}
			}
		}
		/**
		 * Is there only 2 feedback type ("Active", "Deactive")?
		 */
		public bool isFeedbackOnlyTwoStates()
		{
			// Two or fewer entries return true without counting; longer lists need exactly two
			// distinct values.
			if (Feedbacks.Count <= 2) {
				return true;
			}

			List<string> feedbackTypes = new List<string>();
			
			for (int inx = 0; inx < this.Feedbacks.Count; inx++) {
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
			for (int inx = 1; inx < Feedbacks.Count; inx++) {
				if (Feedbacks[0] != this.Feedbacks[inx]) {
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
			int cswCnt = this.getCommandStateCount();
			// With the TwoState defaults, "D0" compares Feedbacks[1] with Feedbacks[0] and gives
			// false, while "D254" compares Feedbacks[2] and gives true.
			for (int inx = 0; inx < cswCnt; inx++) {
				if (code == getCommandCode(inx)) {
					return Feedbacks[0] == this.Feedbacks[inx + 1];
				}
			}
			return Feedbacks[0] == code;
		}

		public bool copyFrom(UICnfRegionUserInputControl src)
		{
			// Only these members are copied; InputTiming and the Reserved lists keep this object's
			// own values.
			this.UseApplicationController = src.UseApplicationController;
			this.ControlRegion = src.ControlRegion;
			this.ControlType = src.ControlType;
			// ControlCommand, InputInstance, OutputColor and Feedbacks are rebuilt per copy, so the
			// copy does not share these lists with src.
			this.ControlCommand.Clear();
			this.ControlCommand.AddRange(src.ControlCommand);
			this.InputInstance.Clear();
			this.InputInstance.AddRange(src.InputInstance);
			this.InputBehaviour = src.InputBehaviour;
			this.OutputColor.Clear();
			// Each colour state is a new object filled by its copyFrom, so colour edits on the
			// copy do not reach src. Input instances and ControlRegion remain shared references.
			for (int nc = 0; nc < src.OutputColor.Count; nc++) {
				OutputColor.Add(new DALI209ColorOutputState());
				this.OutputColor[nc].copyFrom(src.OutputColor[nc]);
			}
			this.Feedbacks.Clear();
			this.Feedbacks.AddRange(src.Feedbacks);
			return true;
		}
		public int getCommandStateCount()
		{
			// OneState counts input instances rather than commands, TwoState is fixed at 2, and
			// Dimmer and SmartOccupancy use the command count. Any other type gives 0, so
			// isFeedbackDeactive then compares the code directly with Feedbacks[0].
			if (ControlType == ControlTypes.OneState) {
				return this.InputInstance.Count;
			}
			else if (ControlType == ControlTypes.TwoState) {
				return 2;
			}
			else if (this.ControlType == ControlTypes.Dimmer) {
				return ControlCommand.Count;
			}
			else if (this.ControlType == ControlTypes.SmartOccupancy) {
				return ControlCommand.Count;
			}
			return 0;
		}
		public string getCommandCode(int inx)
		{
			// For OneState the count comes from InputInstance, so an index can pass the end of
			// ControlCommand; such an index yields an empty string.
			if (ControlCommand.Count <= inx) {
				return "";
			}
			return this.ControlCommand[inx];
		}
	}
}
