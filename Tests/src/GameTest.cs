using System;
using System.Linq;
using NUnit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Tests
{
    /// <summary>
    /// Each test starts the game afresh from the example's scene and prefabs, with every score at
    /// zero, and runs its first two frames: floor 1 is built and its rooms filled.
    /// </summary>
    public abstract class GameTest
    {
        protected Player player;

        [SetUp]
        public void StartGame()
        {
            foreach (Users user in Enum.GetValues(typeof(Users)))
                MonitorCentral.completed[user] = 0;
            ExampleScene.Load();
            Engine.Step(2);
            player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        }

        protected static T[] All<T>() where T : Component => UnityEngine.Object.FindObjectsOfType<T>();

        protected static T Find<T>() where T : Component => All<T>().Single();

        protected static RoomInjectable RoomOf(Component content) => content.transform.parent.parent.GetComponent<RoomInjectable>();

        protected static (int, int) Cell(RoomInjectable room) =>
            ((int)room.transform.position.x / 18, (int)room.transform.position.y / 10);

        /// <summary>Puts the player on the target and runs a frame, so their contact begins.</summary>
        protected void Touch(Component target)
        {
            player.transform.position = target.transform.position;
            Engine.Step();
        }

        /// <summary>Back to the start room, so a later Touch is a new contact.</summary>
        protected void Leave()
        {
            player.transform.position = new Vector3(0f, 0f, 0f);
            Engine.Step();
        }

        protected static string Box(string name) => GameObject.Find(name).GetComponentInChildren<Text>().text;
    }
}
