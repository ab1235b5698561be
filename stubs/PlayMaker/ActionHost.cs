// Stand-in for the part of the PlayMaker editor and runtime that readies an action before its
// state runs it. The example and the tests share it.
using System;
using System.Reflection;

namespace HutongGames.PlayMaker
{
    public static class ActionHost
    {
        /// <summary>
        /// Leaves the action as the editor does: every Fsm variable field that is null gets a fresh
        /// variable, an FsmArray an empty array of the element type its ArrayEditor names, a public
        /// array field an empty array; then Reset runs and the action gets its Fsm.
        /// </summary>
        public static T Ready<T>(T action, string fsmName = "FSM", string stateName = "State") where T : FsmStateAction
        {
            foreach (FieldInfo field in action.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.GetValue(action) != null)
                {
                    continue;
                }
                Type type = field.FieldType;
                if (type == typeof(FsmArray))
                {
                    ArrayEditorAttribute editor = field.GetCustomAttribute<ArrayEditorAttribute>();
                    // Ints are held boxed, so their array is an object array.
                    Type element = editor == null || editor.ElementType.IsValueType ? typeof(object) : editor.ElementType;
                    field.SetValue(action, new FsmArray { Values = (object[])Array.CreateInstance(element, 0) });
                }
                else if (type == typeof(FsmEnum))
                {
                    ObjectTypeAttribute objectType = field.GetCustomAttribute<ObjectTypeAttribute>();
                    FsmEnum variable = new FsmEnum();
                    if (objectType != null && objectType.ObjectType.IsEnum)
                    {
                        variable.Value = (Enum)Activator.CreateInstance(objectType.ObjectType);
                    }
                    field.SetValue(action, variable);
                }
                else if (type == typeof(FsmString) || type == typeof(FsmInt) || type == typeof(FsmBool)
                    || type == typeof(FsmFloat) || type == typeof(FsmObject))
                {
                    field.SetValue(action, Activator.CreateInstance(type));
                }
                else if (type.IsArray)
                {
                    field.SetValue(action, Array.CreateInstance(type.GetElementType(), 0));
                }
            }
            action.Reset();
            action.Fsm = new Fsm { Name = fsmName, ActiveStateName = stateName };
            return action;
        }
    }
}
