using System;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

namespace Actions.Tests
{
    /// <summary>The steps the part tests share.</summary>
    internal static class Steps
    {
        /// <summary>A wrapped model, made as an API action leaves it.</summary>
        public static T Wrap<T>(Action<T> fill) where T : ScriptableObject
        {
            T wrapper = ScriptableObject.CreateInstance<T>();
            fill(wrapper);
            return wrapper;
        }

        /// <summary>Checks that the action finished without sending an event.</summary>
        public static void Finishes(FsmStateAction action)
        {
            Assert.Empty(action.Fsm.EventsSent);
            Assert.True(action.Finished);
        }

        /// <summary>Runs the action and checks that it finished without sending an event.</summary>
        public static T Runs<T>(T action) where T : FsmStateAction
        {
            action.OnEnter();
            Finishes(action);
            return action;
        }
    }
}
