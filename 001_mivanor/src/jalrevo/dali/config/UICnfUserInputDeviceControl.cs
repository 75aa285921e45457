/*
 * A standalone input control bound to one input instance, whose command is a single string that a
 * two-state control splits on ';'. Static helpers map the ControlTypes and InputBehaviours enums
 * to and from the display names used in the saved stream, and the instance helpers apply them to
 * the current values. The feedback queries use Feedbacks[0] as the reference state and pair
 * command i with feedback i+1. saveToStream writes named entries that loadFromTokenStream reads
 * back, resolving the instance through the configuration's UUID cache.
 */
using mivanor.jalrevo.dali.objs;
using mivanor.jalrevo.util;
using System;
using System.Collections.Generic;
using System.IO;

namespace mivanor.jalrevo.dali.config
{
	/**
	 * User Input Control operation.
	 */
	public class UICnfUserInputDeviceControl
	{
		public UICnfRegion ControlRegion;
		public ControlTypes ControlType;
		public string InputTiming = "BTN:0,0,0,0;";
		/// <summary>
		/// For TwoState this holds both commands separated by ';', for example "D0;D254".
		/// </summary>
		public string ControlCommand = "D254";
		public InputBehaviours InputBehaviour;
		public DALI103InputInstance InputInstance;
		public List<DALI209ColorOutputState> OutputColor = new List<DALI209ColorOutputState>();
		public List<string> Feedbacks = new List<string>();

		/**
		 * Feedbacks List is following the Z sequence
		 * The first feedback code is always the initial state of the control.
		 * And the sequence is Feedback0, Command1, Feedback1, Command2, Feedback2, ...
		 */
		public int[] ReservedComandCodeIndex = new int[0];


		public enum ControlTypes
		{
			OneState = 0,
			TwoState = 1,
			Dimmer = 2,
			SmartLight = 3,
			Occupancy = 4,
			Commands = 5,

			Default = -1
		}

		public static ControlTypes getControlTypeByName(string nm)
		{
			// Matching is exact and case-sensitive. Any unmatched name, including "Default", falls
			// through to ControlTypes.Default.
			if (nm == "One State Control") {
				return ControlTypes.OneState;
			}
			else if (nm == "Two States Control") {
				return ControlTypes.TwoState;
			}
			else if (nm == "Dimmer") {
				return ControlTypes.Dimmer;
			}
			else if (nm == "Smart Light") {
				return ControlTypes.SmartLight;
			}
			else if (nm == "Occupancy") {
				return ControlTypes.Occupancy;
			}
			else if (nm == "Commands") {
				return ControlTypes.Commands;
			}
			return ControlTypes.Default;
		}

		public static string getControlTypeName(ControlTypes nm)
		{
			// Inverse of getControlTypeByName for the six named types, so a saved name loads back
			// as the same value.
			if (nm == ControlTypes.OneState) {
				return "One State Control";
			}
			else if (nm == ControlTypes.TwoState) {
				return "Two States Control";
			}
			else if (nm == ControlTypes.Dimmer) {
				return "Dimmer";
			}
			else if (nm == ControlTypes.SmartLight) {
				return "Smart Light";
			}
			else if (nm == ControlTypes.Occupancy) {
				return "Occupancy";
			}
			else if (nm == ControlTypes.Commands) {
				return "Commands";
			}
			return "Default";
		}

		
		public enum InputBehaviours  
		{
			PressDown = 0, // When DALI Input rising edge
			PressRelease = 1, // When DALI Input falling edge
			ShortClick = 2, // Hold for a short period
			DoubleClick = 3, // Turn On then quickly before it off double click the Input.
			LongPress = 4, 
			LongStart = 5, // Take the Long press key press for user defined events.
			Paddles = 6,

			Unknown = -1,
		}

		public static string getInputBehaviourName(InputBehaviours nm)
		{
			// LongStart and Paddles have no entry here and come out as "Unknown", as does Unknown
			// itself.
			if (nm == InputBehaviours.PressDown) {
				return "Press Down";
			}
			else if (nm == InputBehaviours.PressRelease) {
				return "Press Release";
			}
			else if (nm == InputBehaviours.ShortClick) {
				return "Short Click";
			}
			else if (nm == InputBehaviours.DoubleClick) {
				return "Double Click";
			}
			else if (nm == InputBehaviours.LongPress) {
				return "Long Press";
			}
			return "Unknown";
		}

		public static InputBehaviours getInputBehaviourByName(string nm)
		{
			// Any name other than these five, including "Unknown", gives InputBehaviours.Unknown.
			if (nm == "Press Down") {
				return InputBehaviours.PressDown;
			}
			else if (nm == "Press Release") {
				return InputBehaviours.PressRelease;
			}
			else if (nm == "Short Click") {
				return InputBehaviours.ShortClick;
			}
			else if (nm == "Double Click") {
				return InputBehaviours.DoubleClick;
			}
			else if (nm == "Long Press") {
				return InputBehaviours.LongPress;
			}
			return InputBehaviours.Unknown;
		}
		public string getControlTypeName()
		{
			return UICnfUserInputDeviceControl.getControlTypeName(this.ControlType);
		}
		public string getInputBehaviourName()
		{
			return UICnfUserInputDeviceControl.getInputBehaviourName(this.InputBehaviour);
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
			// If every entry equals entry 0, entry 1 is returned, so at least two entries are
			// needed.
			for (int inx = 1; inx < Feedbacks.Count; inx++) {
				if (Feedbacks[0] != Feedbacks[inx]) {
					return Feedbacks[inx];
				}
			}
			return Feedbacks[1];
		}
		/**
		 * Check if the feedback now is active.
		 * @param code : special Feedback code.
		 * @return : TRUE if the feedback is deactive.
		 */
		public bool isFeedbackDeactive(string code)
		{
			int cswCnt = getCommandStateCount();
			// Only OneState and TwoState have commands to match; for other types the loop does not
			// run and code is compared with Feedbacks[0]. For example, TwoState "D0;D254" with
			// feedbacks ["X","Y","X"]: "D0" matches i=0, Feedbacks[1] differs from Feedbacks[0],
			// and the result is false.
			for (int inx = 0; inx < cswCnt; inx++) {
				if (code == getCommandCode(inx)) {
					return Feedbacks[0] == Feedbacks[inx + 1];
				}
			}
			return Feedbacks[0] == code;
		}

		public bool copyFrom(UICnfUserInputDeviceControl src)
		{
			this.ControlRegion = src.ControlRegion;
			this.ControlType = src.ControlType;
			this.ControlCommand = src.ControlCommand;
			// InputInstance and ControlRegion are shared with src, while each colour state is
			// copied into a new object.
			this.InputInstance = src.InputInstance;
			this.InputBehaviour = src.InputBehaviour;
			this.OutputColor.Clear();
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
			if (ControlType == ControlTypes.OneState) {
				// Fixed counts per type; every other type reports no command states.
				return 1;
			}
			else if (ControlType == ControlTypes.TwoState) {
				return 2;
			}
			return 0;
		}
		public string getCommandCode(int inx)
		{
			if (ControlType == ControlTypes.OneState) {
				// OneState returns the whole string for any index, without splitting on ';'.
				return ControlCommand;
			}
			else if (ControlType == ControlTypes.TwoState) {
				// For example, "D0;D254" gives "D254" for index 1. An index outside the parts, or
				// any type other than these two, gives an empty string.
				string[] parts = ControlCommand.Split(';');
				if (inx < parts.Length && inx >= 0) {
					return parts[inx];
				}
			}
			return "";
		}
		public virtual void saveToStream(StreamWriter otBuf)
		{
			SerializeSaver.saveToStream(otBuf, "ControlType", this.getControlTypeName(), true);
			SerializeSaver.saveToStream(otBuf, "ControlCommand", ControlCommand, true);
			// The InputInstance entry is omitted when no instance is set.
			if (InputInstance != null) {
				SerializeSaver.saveToStream(otBuf, "InputInstance", InputInstance.getUUID(), true);
			}
			SerializeSaver.saveToStream(otBuf, "InputBehaviour", this.getInputBehaviourName(), true);
			// Each colour state is written under its own numbered name, OutputColor_0,
			// OutputColor_1 and so on, in list order.
			for (int nc = 0; nc < OutputColor.Count; nc++) {
				SerializeSaver.saveToStream(otBuf, "OutputColor_" + nc, OutputColor[nc].serializeSave(), true);
			}
			SerializeSaver.saveToStream(otBuf, "Feedback", this.Feedbacks.ToArray(), true);
		}
		public virtual void loadFromTokenStream(MivanorConfiguration cnfFile , SerialTokens tks)
		{
			// An unmatched or absent type name maps to ControlTypes.Default through
			// getControlTypeByName.
			ControlType = getControlTypeByName(tks.getSubTokenStringByName("ControlType", ""));
			ControlCommand = tks.getSubTokenStringByName("ControlCommand", "");
			InputInstance = cnfFile.getCachedInstanceByUUID(tks.getSubTokenStringByName("InputInstance", ""));
			InputBehaviour = getInputBehaviourByName(tks.getSubTokenStringByName("InputBehaviour", ""));
			OutputColor.Clear();
			// Reads OutputColor_0, OutputColor_1 and so on until the first missing name, so a gap
			// ends the list; at most 500 states are read.
			for (int nc = 0; nc < 500; nc++) {
				SerialTokens tok = tks.findSubTokenByName("OutputColor_" + nc);
				if (tok == null) {
					break;
				}
				DALI209ColorOutputState st = new DALI209ColorOutputState();
				st.deserializeSave(tok.value);
				OutputColor.Add(st);
			}
			{
				SerialTokens tok = tks.findSubTokenByName("Feedback");
				Feedbacks.Clear();
				// Feedbacks stays empty when the stream has no Feedback entry.
				if (tok != null) {
					Feedbacks.AddRange(tok.values);
				}
			}
		}
	}
}
