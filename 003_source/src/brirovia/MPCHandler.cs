using System;
using System.Collections.Generic;
using CocosSharp;
using Claunia.PropertyList;

namespace BriroVia
{
	// Multiplayer: two devices playing together in one room, one the room server and the other its client.
	// The game's changes are recorded only while a peer is connected, and handed on at the flush points.
	// This device has no peer: it is not connected, is neither room server nor client, and records nothing.
	public class MPCHandler
	{
		static MPCHandler singleton;
		static readonly List<object[]> changes = new List<object[]>();

		public static string LastReceivedMessage { get; private set; }

		public bool Connected { get; private set; }
		public bool IsRoomServer { get; private set; }
		public bool IsRoomClient { get; private set; }
		public bool ProcessingUpdate { get; private set; }
		public DHRoom PeerRoom { get; private set; }
		public int PeerRoomLeft { get; private set; }
		public int PeerRoomGround { get; private set; }
		public float PeerTouchStartOffset { get; private set; }

		public MPCHandler()
		{
			singleton = this;
		}

		public static MPCHandler Singleton()
		{
			return singleton;
		}

		public void Start()
		{
			if (!Connected)
			{
				Utils.Log("MPC: no peer");
			}
		}

		public void Stop()
		{
			Connected = false;
			IsRoomServer = false;
			IsRoomClient = false;
			PeerRoom = null;
		}

		public void Restart()
		{
			Stop();
			Start();
		}

		static bool Recording
		{
			get
			{
				MPCHandler h = singleton;
				return h != null && h.Connected;
			}
		}

		static void Record(params object[] change)
		{
			lock (changes)
			{
				changes.Add(change);
			}
		}

		// The recorded changes leave for the peer here: with no peer there are none, and no transport.
		static void SendChanges()
		{
			lock (changes)
			{
				changes.Clear();
			}
		}

		public void SendUpdate()
		{
			SendChanges();
		}

		public void DoViewChanges()
		{
			SendChanges();
		}

		public static void FlushChanges()
		{
			SendChanges();
		}

		public static void SendKey(string key, object value)
		{
			if (Recording)
				Record("key", key, value);
		}

		public static void SendData(NSDictionary data)
		{
			if (Recording)
				Record("data", data);
		}

		public void SendTouch(FakeTouch touch)
		{
			if (Recording)
				Record("touch", touch);
		}

		public void SendTouchWithUpdateData(FakeTouch touch, NSDictionary data)
		{
			if (Recording)
				Record("touch", touch, data);
		}

		public static void ObjectChanged(DHObject o, bool force = false)
		{
			if (Recording)
				Record("object", o, force);
		}

		public static void ObjectAdded(DHObject o)
		{
			if (Recording)
				Record("objectadded", o);
		}

		public static void ObjectDeleted(DHObject o)
		{
			if (Recording)
				Record("objectdeleted", o);
		}

		public static void ViewChanged(DHView v)
		{
			if (Recording)
				Record("view", v);
		}

		public static void ViewAdded(DHView v, DHView parent)
		{
			if (Recording)
				Record("viewadded", v, parent);
		}

		public static void ViewDeleted(DHView v)
		{
			if (Recording)
				Record("viewdeleted", v);
		}

		public static void ViewUUIDChanged(string oldId, string newId)
		{
			if (Recording)
				Record("viewuuid", oldId, newId);
		}

		public static void BoardChanged(DHBlackboard board, bool full)
		{
			if (Recording)
				Record("board", board, full);
		}

		public static void RoomChanged(DHRoom room)
		{
			if (Recording)
				Record("room", room);
		}

		public static void SoundChanged(string uuid)
		{
			if (Recording)
				Record("sound", uuid);
		}

		public static void StartAnimBlock()
		{
			if (Recording)
				Record("animstart");
		}

		public static void EndAnimBlock(double duration, double delay, UIViewAnimationOption options)
		{
			if (Recording)
				Record("animend", duration, delay, options);
		}

		public static void EmitterStartAtParticleWithRateSoundParent(ParticleEmitter emitter, CCPoint point, Type particle, int max, float rate, string sound, ObjectView parent)
		{
			if (Recording)
				Record("emitter", emitter, point, particle, max, rate, sound, parent);
		}

		public static void EmitterStart(ParticleEmitter emitter)
		{
			if (Recording)
				Record("emitterstart", emitter);
		}

		public static void EmitterStop(ParticleEmitter emitter)
		{
			if (Recording)
				Record("emitterstop", emitter);
		}

		public static void EmitterSource(ParticleEmitter emitter, CCPoint point)
		{
			if (Recording)
				Record("emittersource", emitter, point);
		}
	}
}
