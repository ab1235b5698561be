// Stand-in for the PlayMaker runtime, the host that loads the actions, which is not available
// here: the attributes the actions carry, the Fsm variables and the base action, with only the
// members that src/ uses. Nothing of it is taken from PlayMaker.
using System;
using System.Collections.Generic;

namespace HutongGames.PlayMaker
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActionCategoryAttribute : Attribute
    {
        public ActionCategoryAttribute(string category) { Category = category; }
        public string Category { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string text) { Text = text; }
        public string Text { get; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class ActionSectionAttribute : Attribute
    {
        public ActionSectionAttribute(string section) { Section = section; }
        public string Section { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RequiredFieldAttribute : Attribute
    {
    }

    public enum UIHint
    {
        FsmObject,
        Object,
        Variable
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class UIHintAttribute : Attribute
    {
        public UIHintAttribute(UIHint hint) { Hint = hint; }
        public UIHint Hint { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class ObjectTypeAttribute : Attribute
    {
        public ObjectTypeAttribute(Type objectType) { ObjectType = objectType; }
        public Type ObjectType { get; }
    }

    public enum VariableType
    {
        Int,
        Object,
        String
    }

    /// <summary>Names the element type of an FsmArray.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ArrayEditorAttribute : Attribute
    {
        public ArrayEditorAttribute(VariableType variableType, string elementName = "", int fixedSize = 0, int minSize = 0, int maxSize = 65536)
        {
            ElementType = variableType == VariableType.Int ? typeof(int)
                : variableType == VariableType.String ? typeof(string) : typeof(UnityEngine.Object);
        }

        public ArrayEditorAttribute(Type objectType, string elementName = "", int fixedSize = 0, int minSize = 0, int maxSize = 65536)
        {
            ElementType = objectType;
        }

        public Type ElementType { get; }
    }

    public class FsmString
    {
        public string Value;
        public static implicit operator FsmString(string value) { return new FsmString { Value = value }; }
    }

    public class FsmInt
    {
        public int Value;
        // No variable is ever named here, so a field that is set to use one holds none: it is None.
        public bool UseVariable;
        public bool IsNone { get { return UseVariable; } }
        public static implicit operator FsmInt(int value) { return new FsmInt { Value = value }; }
    }

    public class FsmBool
    {
        public bool Value;
        public static implicit operator FsmBool(bool value) { return new FsmBool { Value = value }; }
    }

    public class FsmFloat
    {
        public float Value;
        public static implicit operator FsmFloat(float value) { return new FsmFloat { Value = value }; }
    }

    public class FsmObject
    {
        public UnityEngine.Object Value;
    }

    public class FsmEnum
    {
        public Enum Value;
    }

    /// <summary>An array variable; Values keeps the very array assigned to it.</summary>
    public class FsmArray
    {
        public object[] Values;

        public int Length
        {
            get { return Values.Length; }
        }

        public string[] stringValues
        {
            get { return Values as string[]; }
            set { Values = value; }
        }
    }

    public class FsmEvent
    {
        public FsmEvent(string name) { Name = name; }
        public string Name { get; }
    }

    /// <summary>The state machine that runs an action: it records the events sent to it, in order.</summary>
    public class Fsm
    {
        public string Name = "FSM";
        public string ActiveStateName = "State";
        public readonly List<FsmEvent> EventsSent = new List<FsmEvent>();

        public void Event(FsmEvent fsmEvent)
        {
            if (fsmEvent != null)
            {
                EventsSent.Add(fsmEvent);
            }
        }
    }

    public abstract class FsmStateAction
    {
        public Fsm Fsm { get; set; }
        public bool Finished { get; private set; }

        public virtual void Reset()
        {
        }

        public virtual void OnEnter()
        {
        }

        public void Finish()
        {
            Finished = true;
        }
    }
}

namespace HutongGames.PlayMaker.Ecosystem.Utils
{
    // Named by the actions only in using lines.
    internal static class Namespace
    {
    }
}

namespace ConditionalExpression
{
    // Named by the actions only in using lines.
    internal static class Namespace
    {
    }
}
