using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CocosSharp;
using Claunia.PropertyList;

namespace BriroVia
{
	// Multiplayer: two devices playing together, linked by plain TCP to the peer named by the setting "mpc"
	// (host:port, the launch extra or the preference; none: this device plays alone). The first device listens
	// there, the second dials it. Both in the same room: the device already there is the room server, the
	// arriving one its client (arriving together: the listener serves). The server sends the changes the game
	// records; the client applies them and sends its touches, which the server replays. A message is a length
	// (4 bytes, big-endian) and an XML plist {e: [entries]}, read off the main thread and applied on it.
	public class MPCHandler
	{
		static MPCHandler singleton;
		static NSArray entries = new NSArray();
		static readonly HashSet<DHObject> objects = new HashSet<DHObject>();
		static readonly HashSet<DHView> views = new HashSet<DHView>();
		static readonly HashSet<DHBlackboard> boards = new HashSet<DHBlackboard>();
		static readonly HashSet<string> sounds = new HashSet<string>();
		static readonly List<Tuple<ParticleEmitter, string, NSObject>> emitters = new List<Tuple<ParticleEmitter, string, NSObject>>();
		static readonly Stack<HashSet<DHView>> blocks = new Stack<HashSet<DHView>>();

		readonly Thread mainThread = Thread.CurrentThread;
		readonly ConcurrentQueue<object> inbox = new ConcurrentQueue<object>();
		readonly object linkLock = new object();
		int generation;
		bool running, listening, arriving, peerArriving;
		TcpClient link;
		DHRoom room;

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
			if (running || DHHouse.Controller == null || !DHHouse.SharedDHHouse().HouseLoaded)
				return;
			string setting = Microsoft.Xna.Framework.Game.Activity.Intent?.GetStringExtra("mpc") ?? Utils.GetStringPref("mpc");
			int colon = setting?.LastIndexOf(':') ?? -1;
			if (colon < 1 || !int.TryParse(setting.Substring(colon + 1), out int port))
			{
				Utils.Log("MPC: no peer");
				return;
			}
			running = true;
			int gen = ++generation;
			new Thread(() => Run(gen, setting.Substring(0, colon), port)) { IsBackground = true, Name = "MPC" }.Start();
		}

		public void Stop()
		{
			running = false;
			lock (linkLock)
			{
				generation++;
				link?.Close();
				link = null;
			}
			inbox.Clear();
			if (Connected)
				LinkDown();
		}

		public void Restart()
		{
			Stop();
			Start();
		}

		// The link thread: listen on the setting's address, or dial it where the peer listens already; read the
		// peer's messages into the inbox; on a loss try again every half second until stopped.
		void Run(int gen, string host, int port)
		{
			while (gen == generation)
			{
				TcpClient client = null;
				try
				{
					IPAddress address = Dns.GetHostAddresses(host)[0];
					client = Accept(gen, address, port);
					if (gen != generation)
						break;
					if (client == null)
					{
						client = new TcpClient(address.AddressFamily);
						client.Connect(address, port);
					}
					lock (linkLock)
						link = gen == generation ? client : null;
					if (link != client)
					{
						client.Close();
						break;
					}
					Utils.Log("MPC: linked to " + client.Client.RemoteEndPoint);
					inbox.Enqueue(true);
					NetworkStream stream = client.GetStream();
					var head = new byte[4];
					while (Read(stream, head))
					{
						int size = head[0] << 24 | head[1] << 16 | head[2] << 8 | head[3];
						if (size < 0)
							break;
						var body = new byte[size];
						if (!Read(stream, body))
							break;
						inbox.Enqueue(Encoding.UTF8.GetString(body));
					}
				}
				catch (Exception e) when (e is SocketException || e is System.IO.IOException || e is ObjectDisposedException || e is InvalidOperationException)
				{
				}
				client?.Close();
				lock (linkLock)
				{
					if (gen != generation)
						break;
					if (link != null)
						inbox.Enqueue(false);
					link = null;
				}
				Thread.Sleep(500);
			}
		}

		// A peer dialing in, or null where another device listens on the address already.
		TcpClient Accept(int gen, IPAddress address, int port)
		{
			var listener = new TcpListener(address, port);
			try
			{
				listener.Start();
			}
			catch (SocketException e) when (e.SocketErrorCode == SocketError.AddressAlreadyInUse || e.SocketErrorCode == SocketError.AddressNotAvailable)
			{
				listening = false;
				return null;
			}
			try
			{
				listening = true;
				Utils.Log("MPC: waiting for the peer on " + listener.LocalEndpoint);
				while (gen == generation && !listener.Pending())
					Thread.Sleep(50);
				return gen == generation ? listener.AcceptTcpClient() : null;
			}
			finally
			{
				listener.Stop();
			}
		}

		static bool Read(NetworkStream stream, byte[] buffer)
		{
			for (int n = 0, read; n < buffer.Length; n += read)
			{
				if ((read = stream.Read(buffer, n, buffer.Length - n)) == 0)
					return false;
			}
			return true;
		}

		void LinkUp()
		{
			lock (entries)
				entries = new NSArray();
			objects.Clear();
			views.Clear();
			boards.Clear();
			sounds.Clear();
			emitters.Clear();
			Connected = true;
			arriving = false;
			room = DHHouse.Controller.CurrentRoomView?.Room;
			DHHouse.Controller.ShowConnectButton();
			DHHouse.Controller.MPCconnected();
			SendRoom();
		}

		void LinkDown()
		{
			Utils.Log("MPC: link down");
			Connected = IsRoomServer = IsRoomClient = false;
			PeerRoom = null;
			DHHouse.Controller.MPCdisconnected();
			DHHouse.Controller.HideConnectButton();
			DHHouse.Controller.ClearFingers();
		}

		// Per frame, on the main thread: the peer's messages are applied, then this device's changes leave.
		public void SendUpdate()
		{
			while (inbox.TryDequeue(out object message))
			{
				if (message is bool up)
				{
					if (up)
						LinkUp();
					else if (Connected)
						LinkDown();
				}
				else
				{
					LastReceivedMessage = (string)message;
					NSArray received;
					try
					{
						received = (NSArray)((NSDictionary)PropertyListParser.Parse(Encoding.UTF8.GetBytes((string)message)))["e"];
					}
					catch (Exception e)
					{
						Utils.Log("MPC: could not read a message: " + e);
						continue;
					}
					foreach (NSDictionary entry in received)
						Apply(entry);
				}
			}
			FlushChanges();
		}

		public void DoViewChanges()
		{
			foreach (DHView v in TakeAll(views))
			{
				if (v.Uuid != null)
					Add("v", ViewDictionary(v, false));
			}
		}

		public static void FlushChanges()
		{
			MPCHandler h = singleton;
			if (h == null || !h.Connected || Thread.CurrentThread != h.mainThread)
				return;
			h.DoViewChanges();
			foreach (DHObject o in TakeAll(objects))
				Add("o", ObjectDictionary(o, false));
			foreach (DHBlackboard b in TakeAll(boards))
				Add("b", b.GetAndClearMPCChanges());
			foreach (string id in TakeAll(sounds))
			{
				FISound s = DHHouse.SharedDHHouse().GetSound(id);
				if (s != null)
					SendData(new NSDictionary { { "sg", new NSArray(id, s.Gain) }, { "sp", new NSArray(id, s.Pitch) } });
			}
			foreach (var e in emitters.ToList())
				Add(e.Item2, new NSArray(e.Item1.superview?.Uuid ?? "", e.Item1.superview?.Subviews.OfType<ParticleEmitter>().ToList().IndexOf(e.Item1) ?? 0, e.Item3));
			emitters.Clear();
			NSArray message;
			lock (entries)
			{
				message = entries;
				entries = new NSArray();
			}
			if (message.Count == 0)
				return;
			byte[] body = Encoding.UTF8.GetBytes(new NSDictionary { { "e", message } }.ToXmlPropertyList());
			try
			{
				TcpClient client = h.link;
				client?.GetStream().Write(new byte[] { (byte)(body.Length >> 24), (byte)(body.Length >> 16), (byte)(body.Length >> 8), (byte)body.Length }.Concat(body).ToArray());
			}
			catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException || e is InvalidOperationException)
			{
				h.link?.Close();
			}
		}

		static List<T> TakeAll<T>(HashSet<T> set)
		{
			var all = set.ToList();
			set.Clear();
			return all;
		}

		// Changes are recorded on the main thread while linked; objects and views only by the room server.
		static bool Recording(bool asServer)
		{
			MPCHandler h = singleton;
			return h != null && h.Connected && Thread.CurrentThread == h.mainThread && (!asServer || h.IsRoomServer) && !h.ProcessingUpdate;
		}

		static void Add(string key, NSObject value)
		{
			SendData(new NSDictionary { { key, value } });
		}

		public static void SendKey(string key, object value)
		{
			if (Recording(false))
				Add(key, NSObject.Wrap(value));
		}

		public static void SendData(NSDictionary data)
		{
			MPCHandler h = singleton;
			if (h != null && h.Connected)
			{
				lock (entries)
					entries.Add(data);
			}
		}

		public void SendTouch(FakeTouch touch)
		{
			SendTouchWithUpdateData(touch, null);
		}

		public void SendTouchWithUpdateData(FakeTouch touch, NSDictionary data)
		{
			if (!Recording(false) || touch.View?.Uuid == null)
				return;
			RoomView roomView = DHHouse.Controller.CurrentRoomView;
			CCPoint l = touch.LocationInView(roomView), pl = touch.PreviousLocationInView(roomView);
			var t = new NSDictionary { { "id", touch.View.Uuid }, { "ph", (int)touch.Phase }, { "l", new NSArray(l.X, l.Y) }, { "pl", new NSArray(pl.X, pl.Y) } };
			if (data != null && data.Count > 0)
				t["u"] = data;
			Add("t", t);
		}

		public static void ObjectChanged(DHObject o, bool force = false)
		{
			if (Recording(!force))
				objects.Add(o);
		}

		public static void ObjectAdded(DHObject o)
		{
			if (!Recording(true) || o.uuid == null)
				return;
			var d = new NSDictionary { { "id", o.uuid }, { "p", DHHouse.Plist(o) } };
			if (o.held_by != null)
				d["in"] = new NSArray(o.held_by.uuid, o.held_by.WhereHolding(o) ?? "");
			else if (o.Room != null)
				d["r"] = new NSArray(o.Room.RoomNumFromLeft, o.Room.RoomNumFromGround);
			Add("oa", d);
		}

		public static void ObjectDeleted(DHObject o)
		{
			if (Recording(true) && o.uuid != null)
				Add("od", o.uuid);
		}

		public static void ViewChanged(DHView v)
		{
			if (Recording(true) && v.Uuid != null && !v.MPCignore)
				(blocks.Count > 0 ? blocks.Peek() : views).Add(v);
		}

		public static void ViewAdded(DHView v, DHView parent)
		{
			if (Recording(true) && v.Uuid != null && (parent is RoomView || parent.Uuid != null))
				Add("va", new NSArray(v.Uuid, parent is RoomView ? "room" : parent.Uuid));
		}

		public static void ViewDeleted(DHView v)
		{
			if (Recording(true) && v.Uuid != null)
				Add("vd", v.Uuid);
		}

		public static void ViewUUIDChanged(string oldId, string newId)
		{
			if (Recording(true) && oldId != null && oldId != newId)
				Add("vu", new NSArray(oldId, newId));
		}

		public static void BoardChanged(DHBlackboard board, bool full)
		{
			if (Recording(false))
				boards.Add(board);
		}

		// This device moves to a room: arriving where the peer is makes it the room's client.
		public static void RoomChanged(DHRoom room)
		{
			MPCHandler h = singleton;
			if (h == null || !h.Connected)
				return;
			h.room = room;
			h.arriving = room == h.PeerRoom;
			h.SendRoom();
		}

		void SendRoom()
		{
			if (room != null)
				Add("room", new NSArray(room.RoomNumFromLeft, room.RoomNumFromGround, arriving));
			Roles();
		}

		void Roles()
		{
			bool wasServer = IsRoomServer;
			bool same = room != null && room == PeerRoom;
			IsRoomServer = same && (arriving == peerArriving ? listening : peerArriving);
			IsRoomClient = same && !IsRoomServer;
			if (IsRoomServer && !wasServer)
				SendRoomInFull();
		}

		// A new room server sends the room as it is: its objects and views, sounds and the weather.
		void SendRoomInFull()
		{
			Utils.Log("MPC: room server for " + room.Image);
			RoomView roomView = DHHouse.Controller.CurrentRoomView;
			foreach (DHObject o in room.Objects)
				Add("o", ObjectDictionary(o, true));
			foreach (DHView v in roomView?.AllSubViews ?? new CCRawList<DHView>())
			{
				if (v.Uuid != null && !v.MPCignore)
					Add("v", ViewDictionary(v, true));
			}
			roomView?.MPCsendAllSounds();
			SendKey("day", DHHouse.Day);
			SendKey("rain", DHHouse.Rain);
			SendKey("snow", DHHouse.Snow);
		}

		public static void SoundChanged(string uuid)
		{
			if (Recording(true) && uuid != null)
				sounds.Add(uuid);
		}

		public static void StartAnimBlock()
		{
			if (Recording(true))
				blocks.Push(new HashSet<DHView>());
		}

		public static void EndAnimBlock(double duration, double delay, UIViewAnimationOption options)
		{
			if (blocks.Count == 0 || Thread.CurrentThread != singleton.mainThread)
				return;
			HashSet<DHView> block = blocks.Pop();
			var changed = new NSArray();
			foreach (DHView v in block)
				changed.Add(ViewDictionary(v, false));
			if (changed.Count > 0 && Recording(true))
				Add("an", new NSArray(duration, delay, (int)options, changed));
		}

		public static void EmitterStartAtParticleWithRateSoundParent(ParticleEmitter emitter, CCPoint point, Type particle, int max, float rate, string sound, ObjectView parent)
		{
			if (Recording(true))
				emitters.Add(Tuple.Create(emitter, "es", (NSObject)new NSArray(point.X, point.Y, particle?.FullName ?? "", max, rate, sound ?? "", parent?.Uuid ?? "", emitter.Frame.origin.X, emitter.Frame.origin.Y, emitter.Frame.size.Width, emitter.Frame.size.Height)));
		}

		public static void EmitterStart(ParticleEmitter emitter)
		{
			if (Recording(true))
				emitters.Add(Tuple.Create(emitter, "e1", (NSObject)true));
		}

		public static void EmitterStop(ParticleEmitter emitter)
		{
			if (Recording(true))
				emitters.Add(Tuple.Create(emitter, "e0", (NSObject)true));
		}

		public static void EmitterSource(ParticleEmitter emitter, CCPoint point)
		{
			if (Recording(true))
				emitters.Add(Tuple.Create(emitter, "ep", (NSObject)new NSArray(point.X, point.Y)));
		}

		// The state DHObject.UpdateWithDictionary reads: all values in full, else those changed since last sent.
		static NSDictionary ObjectDictionary(DHObject o, bool full)
		{
			NSDictionary p = o.Plist();
			var d = new NSDictionary { { "id", o.uuid }, { "c", DHHouse.Plist(p["c"]) }, { "sync", p["S"] } };
			foreach (string key in new[] { "ps", "dps", "s", "z", "mv", "of", "vx", "vy", "op" })
			{
				if (p.ObjectForKey(key) is NSObject value && !(value is NSNull))
					d[key] = value;
			}
			var values = (NSDictionary)p["V"];
			var changed = new NSDictionary();
			foreach (string key in full ? values.Keys.ToList() : o.DirtyValues.ToList())
				changed[key] = DHHouse.Plist(values.ObjectForKey(key)) ?? (NSObject)"<null>";
			d["V"] = changed;
			o.ClearState();
			return d;
		}

		// The state DHView.UpdateWithDictionary reads: all of it in full, else what changed since last sent.
		static NSDictionary ViewDictionary(DHView v, bool full)
		{
			var d = new NSDictionary { { "id", v.Uuid }, { "z", v.Layer.ZPosition } };
			if (full || v.centerDirty)
				d["c"] = new NSArray(v.Center.X, v.Center.Y);
			if (full || v.alphaDirty)
				d["a"] = v.Alpha;
			if (full || v.hiddenDirty)
				d["h"] = v.Hidden;
			if (full || v.rotationDirty)
				d["r"] = v.Rotation;
			if (full || v.scaleDirty)
			{
				d["sx"] = v.ScaleX;
				d["sy"] = v.ScaleY;
			}
			if (full || v.shearDirty)
			{
				d["shx"] = v.shearX;
				d["shy"] = v.shearY;
			}
			if (full || v.UIEDirty)
				d["uie"] = v.UserInteractionEnabled;
			if (full || v.transform3DDirty)
				d["3d"] = new NSArray(v.Rotate3DangleX, v.Rotate3DangleY);
			if (full || v.boundsDirty)
				d["bo"] = new NSArray(v.Bounds.origin.X, v.Bounds.origin.Y, v.Bounds.size.Width, v.Bounds.size.Height);
			v.centerDirty = v.alphaDirty = v.hiddenDirty = v.rotationDirty = v.scaleDirty = false;
			v.shearDirty = v.UIEDirty = v.transform3DDirty = v.boundsDirty = false;
			return d;
		}

		// One entry of the peer's, each key in its own guard so that no message stops the frame loop.
		void Apply(NSDictionary entry)
		{
			foreach (string key in entry.Keys.OrderBy(k => k != "regsound"))
			{
				try
				{
					ProcessingUpdate = key != "t" && key != "room";
					Apply(key, entry[key]);
				}
				catch (Exception e)
				{
					Utils.Log("MPC: could not apply " + key + ": " + e);
				}
				finally
				{
					ProcessingUpdate = false;
				}
			}
		}

		void Apply(string key, NSObject value)
		{
			DHHouse house = DHHouse.SharedDHHouse();
			DollHouseViewController controller = DHHouse.Controller;
			RoomView roomView = controller.CurrentRoomView;
			var a = value as NSArray;
			var d = value as NSDictionary;
			string id = a != null ? a[0].ToString() : d != null ? d["id"].ToString() : value.ToString();
			var view = id == null ? null : house.GetView(id, true);
			FISound sound = house.GetSound(id);
			switch (key)
			{
				case "room":
					PeerRoomLeft = a[0].IntValue();
					PeerRoomGround = a[1].IntValue();
					PeerRoom = house.GetRoomAtPositionLeftHeight(PeerRoomLeft, PeerRoomGround);
					peerArriving = a[2].BoolValue();
					if (PeerRoom != room)
						arriving = false;
					Roles();
					break;
				case "o":
					(DHHouse.GetObject(id, true) as DHObject)?.UpdateWithDictionary(d);
					break;
				case "oa":
					ObjectArrived(d);
					break;
				case "od":
					(view as ObjectView)?.Destroy();
					(DHHouse.GetObject(id, true) as DHObject)?.Destroy();
					break;
				case "v":
					view?.UpdateWithDictionary(d);
					break;
				case "va":
					DHView parent = a[1].ToString() == "room" ? roomView : house.GetView(a[1].ToString(), true);
					if (view != null && parent != null && view.superview != parent)
						parent.AddSubview(view);
					break;
				case "vd":
					view?.RemoveFromSuperview();
					break;
				case "vu":
					if (view != null)
						view.Uuid = a[1].ToString();
					break;
				case "an":
					DHView.Animate(a[0].DoubleValue(), a[1].DoubleValue(), (UIViewAnimationOption)a[2].IntValue(), () => {
						foreach (NSDictionary v in (NSArray)a[3])
							house.GetView(v["id"].ToString(), true)?.UpdateWithDictionary(v);
					});
					break;
				case "b":
					BoardOps(DHHouse.GetObject(id, true) as DHBlackboard, (NSArray)a[1], roomView);
					break;
				case "t":
					Touch(d, view, controller);
					break;
				case "day":
					DHHouse.Day = value.BoolValue();
					controller.SetWeatherIcon();
					break;
				case "rain":
					DHHouse.Rain = value.BoolValue();
					controller.SetWeatherIcon();
					break;
				case "snow":
					DHHouse.Snow = value.BoolValue();
					controller.SetWeatherIcon();
					break;
				case "movetoroom":
					controller.GotoRoomOffset(house.GetRoomAtPositionLeftHeight(a[0].IntValue(), a[1].IntValue()), a[2].IntValue());
					break;
				case "playsound":
					(view as ObjectView)?.PlaySound();
					break;
				case "stopsound":
					(view as ObjectView)?.StopSound();
					break;
				case "togglevideo":
					(view as ObjectView)?.ToggleVideo();
					break;
				case "changesound":
					(view as ObjectView)?.ChangeSound(d["s"].ToString());
					break;
				case "playbgsound":
					(view as ObjectView)?.PlayBackgroundSound(a[1].ToString());
					break;
				case "stopbgsound":
					(view as ObjectView)?.StopBackgroundSound();
					break;
				case "bgsoundvol":
					AVAudioPlayer player = (view as ObjectView)?.BackgroundSound;
					if (player != null)
						player.Volume = a[1].FloatValue();
					break;
				case "regsound":
					FISound made = roomView?.CreateSoundMustFinish(d["s"].ToString(), d["f"].BoolValue());
					if (made != null)
					{
						made.Uuid = id;
						DHHouse.RegisterSound(made);
					}
					break;
				case "soundplay":
					sound?.Play();
					break;
				case "soundstop":
					sound?.Stop();
					break;
				case "soundloop":
					if (sound != null)
						sound.Loop = a[1].BoolValue();
					break;
				case "sg":
					if (sound != null)
						sound.Gain = a[1].FloatValue();
					break;
				case "sp":
					if (sound != null)
						sound.Pitch = a[1].FloatValue();
					break;
				case "backgroundsound":
					(roomView?.Superview as StageView)?.PlayBackgroundSound(value.ToString());
					break;
				case "stopbackgroundsound":
					(roomView?.Superview as StageView)?.StopBackgroundSound();
					break;
				default:
					if (key.StartsWith("e"))
						Emitter(key, view, a);
					break;
			}
		}

		// An object now in a room or held: created from its plist where this device has none, then placed.
		static void ObjectArrived(NSDictionary d)
		{
			var o = DHHouse.GetObject(d["id"].ToString(), true) as DHObject ?? DHHouse.LoadPlist(d["p"]) as DHObject;
			if (d["in"] is NSArray holder)
				(DHHouse.GetObject(holder[0].ToString(), true) as DHObject)?.HoldOn(o, holder[1].ToString());
			else if (d["r"] is NSArray r && DHHouse.SharedDHHouse().GetRoomAtPositionLeftHeight(r[0].IntValue(), r[1].IntValue()) is DHRoom room && o.Room != room)
				room.AddObject(o);
			DHHouse.Controller.CurrentRoomView?.ContentsNeedLayout();
		}

		// The server's chalk on this device's board: the board arrived with the server's room, and its view is redrawn.
		static void BoardOps(DHBlackboard board, NSArray ops, RoomView roomView)
		{
			if (board == null)
				return;
			board.CGImageRef();    // a board just arrived takes its picture first, then the chalk
			foreach (NSArray op in ops)
			{
				var n = (NSArray)op[1];
				switch (op[0].ToString())
				{
					case "d": board.Draw(n[0].FloatValue(), n[1].FloatValue(), n[2].FloatValue(), n[3].FloatValue()); break;
					case "ds": board.DrawSimple(n[0].FloatValue(), n[1].FloatValue(), n[2].FloatValue(), n[3].FloatValue(), n[4].FloatValue()); break;
					case "e": board.Erase(n[0].FloatValue(), n[1].FloatValue(), n[2].FloatValue(), n[3].FloatValue()); break;
					case "er": board.EraseRect(n[0].IntValue(), n[1].IntValue(), n[2].IntValue(), n[3].IntValue()); break;
				}
			}
			foreach (DHView v in roomView?.AllSubViews ?? new CCRawList<DHView>())
			{
				if (v is ObjectView ov && ReferenceEquals(ov.Object.ObjectValue("board"), board))
					Animations.MPC_board_update(ov);
			}
		}

		// The peer's finger shows here; the room server replays the touch as its own game's touch.
		void Touch(NSDictionary t, DHView view, DollHouseViewController controller)
		{
			if (!(view is ObjectView ov))
				return;
			var phase = (UITouchPhase)t["ph"].IntValue();
			var l = new CCPoint(((NSArray)t["l"])[0].FloatValue(), ((NSArray)t["l"])[1].FloatValue());
			var pl = new CCPoint(((NSArray)t["pl"])[0].FloatValue(), ((NSArray)t["pl"])[1].FloatValue());
			if (phase == UITouchPhase.Ended || phase == UITouchPhase.Cancelled)
				controller.FingerRemovedFor(view);
			else
				controller.FingerForAt(view, l);
			if (!IsRoomServer)
				return;
			ov.MPCisLocalTouch = false;
			var touches = new NSSet(new FakeTouch { View = view, Phase = phase, Location = l, PreviousLocation = pl });
			if (phase == UITouchPhase.Began)
				controller._touchesBegan(touches);
			else if (phase == UITouchPhase.Moved)
				controller.DHTouchesMoved(touches);
			else
				controller.DHTouchesEnded(touches);
			var u = t["u"] as NSDictionary;
			foreach (NSDictionary c in (u?["cv"] as NSArray) ?? new NSArray())
			{
				DHView moved = DHHouse.SharedDHHouse().GetView(c["id"].ToString(), true);
				if (moved != null)
					moved.Center = new CCPoint(((NSArray)c["c"])[0].FloatValue(), ((NSArray)c["c"])[1].FloatValue());
			}
			foreach (NSDictionary c in (u?["co"] as NSArray) ?? new NSArray())
			{
				if (DHHouse.GetObject(c["uuid"].ToString(), true) is DHObject o)
					o.OverFetcher = c["of"].BoolValue();
			}
		}

		// The server's emitters, found by their parent view and place among its emitters, made where missing.
		static void Emitter(string key, DHView parent, NSArray a)
		{
			if (parent == null)
				return;
			List<ParticleEmitter> all = parent.Subviews.OfType<ParticleEmitter>().ToList();
			ParticleEmitter emitter = a[1].IntValue() < all.Count ? all[a[1].IntValue()] : null;
			var p = a[2] as NSArray;
			if (emitter == null && key == "es")
			{
				emitter = new ParticleEmitter(CGRect.Make(p[7].FloatValue(), p[8].FloatValue(), p[9].FloatValue(), p[10].FloatValue()));
				parent.AddSubview(emitter);
			}
			if (emitter == null)
				return;
			if (key == "es")
				emitter.StartAtParticle(new CCPoint(p[0].FloatValue(), p[1].FloatValue()), typeof(ParticleEmitter).Assembly.GetType(p[2].ToString()), p[3].IntValue(), p[4].FloatValue(), p[5].ToString() == "" ? null : p[5].ToString(), DHHouse.SharedDHHouse().GetView(p[6].ToString(), true) as ObjectView);
			else if (key == "e1")
				emitter.Start();
			else if (key == "e0")
				emitter.Stop();
			else if (key == "ep")
				emitter.Source(new CCPoint(p[0].FloatValue(), p[1].FloatValue()));
		}
	}
}
