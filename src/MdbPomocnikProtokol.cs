/*
 * Frames and encodes the request/reply exchange between a main process and a helper process that
 * runs database commands over an MdbSpojeniOleDb connection. Obsluhuj is the helper's loop: it
 * sends a greeting, then reads each framed request with PrectiZpravu, decodes and executes it in
 * Proved, and answers with one framed reply via PosliZpravu. Each value travels as a one-byte type
 * tag followed by its payload, written by ZapisHodnotu and read back by PrectiHodnotu, so both
 * sides must share the same tag table. The public helpers let the other side build requests and
 * read replies in the same format.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

// Protokol mezi hlavním procesem a separátním procesem TalralioJet.exe,
// který provádí příkazy nad MDB databází.
//
// Drát je binární: struna je v UTF-8 s předponou délky (BinaryWriter.Write(string)),
// čísla jsou little-endian v pevné šířce, DateTime se posílá jako Ticks + Kind,
// Guid jako 16 surových bajtů.
// Každá zpráva začíná délkou těla (Int32), aby kterákoli strana spolehlivě poznala hranice.
//
// Požadavek začíná jedním bajtem s příkazem, odpověď jedním bajtem se stavem (0 = OK, 1 = chyba).
namespace TalneZo
{
	public static class MdbPomocnikProtokol
	{
		/// <summary>
		/// Used here only in error texts, so failures name the helper program.
		/// </summary>
		public const string JMENO_EXE = "TalralioJet.exe";

		public const string POZDRAV = "TalralioJet";
		public const int VERZE_PROTOKOLU = 1;

		// Příkazy
		public const byte OTEVRI = 1;
		public const byte ZACNI_TRANSAKCI = 2;
		public const byte POTVRD_TRANSAKCI = 3;
		public const byte VRAT_TRANSAKCI = 4;
		public const byte PRIKAZ = 5;
		public const byte SKALAR = 6;
		public const byte RADKY = 7;

		// Stav odpovědi
		public const byte OK = 0;
		public const byte CHYBA = 1;

		/// <summary>
		/// Upper bound on a body length, 256 * 1024 * 1024 = 268,435,456 bytes; a larger or
		/// negative prefix is rejected before any buffer is allocated.
		/// </summary>
		private const int MAX_DELKA_ZPRAVY = 256 * 1024 * 1024;

		// Typy hodnot parametru a hodnot v odpovědi
		private const byte T_NULL = 0;
		/// <summary>
		/// Tag byte written before each value; these numbers are the contract between ZapisHodnotu
		/// and PrectiHodnotu.
		/// </summary>
		private const byte T_DBNULL = 1;
		private const byte T_STRING = 2;
		private const byte T_INT = 3;
		private const byte T_LONG = 4;
		private const byte T_SHORT = 5;
		private const byte T_BYTE = 6;
		private const byte T_BOOL = 7;
		private const byte T_DOUBLE = 8;
		private const byte T_FLOAT = 9;
		private const byte T_DECIMAL = 10;
		private const byte T_DATUM = 11;
		private const byte T_BAJTY = 12;
		private const byte T_GUID = 13;

		/// <summary>
		/// Runs until the input ends cleanly; framing errors from PrectiZpravu are not caught here
		/// and end the loop with an exception.
		/// </summary>
		public static void Obsluhuj(Stream Vstup, Stream Vystup)
		{
			// Nejdřív pozdrav a verze, ať protistrana hned ví, že je tam TalralioJet.
			using (MemoryStream pozdrav = new MemoryStream())
			using (BinaryWriter wp = new BinaryWriter(pozdrav, Encoding.UTF8))
			{
				// The greeting body is POZDRAV, the Int32 version and a bool telling whether the
				// helper is a 64-bit process, in that order.
				wp.Write(POZDRAV);
				wp.Write(VERZE_PROTOKOLU);                 // verze protokolu
				wp.Write(Environment.Is64BitProcess);
				wp.Flush();
				PosliZpravu(Vystup, pozdrav.ToArray());
			}

			// One connection serves every request of the session, so an open or a transaction
			// started by one message stays in effect for later ones; it is disposed when the input
			// ends.
			using (MdbSpojeniOleDb spojeni = new MdbSpojeniOleDb())
			{
				byte[] pozadavek;
				while ((pozadavek = PrectiZpravu(Vstup)) != null)
				{
					// Exactly one reply per request, in order, so the peer can pair them without
					// identifiers.
					PosliZpravu(Vystup, Proved(spojeni, pozadavek));
				}
			}
		}

		private static byte[] Proved(MdbSpojeniOleDb Spojeni, byte[] Pozadavek)
		{
			try
			{
				// The reply is built in memory first, so a failure partway through never sends a
				// half-written OK reply.
				using (BinaryReader r = new BinaryReader(new MemoryStream(Pozadavek), Encoding.UTF8))
				using (MemoryStream obal = new MemoryStream())
				using (BinaryWriter w = new BinaryWriter(obal, Encoding.UTF8))
				{
					byte prikaz = r.ReadByte();
					switch (prikaz)
					{
						case OTEVRI:
							Spojeni.Otevri(r.ReadString());
							w.Write(OK);
							break;
						case ZACNI_TRANSAKCI:
							Spojeni.ZacniTransakci();
							w.Write(OK);
							break;
						case POTVRD_TRANSAKCI:
							Spojeni.PotvrdTransakci();
							w.Write(OK);
							break;
						case VRAT_TRANSAKCI:
							Spojeni.VratTransakci();
							w.Write(OK);
							break;
						case PRIKAZ:
						{
							string text = r.ReadString();
							object[] parametry = PrectiParametry(r);
							// The reply is OK followed by the Int32 count returned by
							// ProvedPrikaz.
							int pocet = Spojeni.ProvedPrikaz(text, parametry);
							w.Write(OK);
							w.Write(pocet);
							break;
						}
						case SKALAR:
						{
							string text = r.ReadString();
							object[] parametry = PrectiParametry(r);
							object hodnota = Spojeni.ProvedSkalar(text, parametry);
							w.Write(OK);
							ZapisHodnotu(w, hodnota);
							break;
						}
						case RADKY:
						{
							string text = r.ReadString();
							object[] parametry = PrectiParametry(r);
							// Reply layout: OK, row count, then for each row its value count
							// followed by that many tagged values; rows may differ in length.
							List<object[]> radky = Spojeni.NactiRadky(text, parametry);
							w.Write(OK);
							w.Write(radky.Count);
							foreach (object[] radek in radky)
							{
								w.Write(radek.Length);
								foreach (object hodnota in radek)
								{
									ZapisHodnotu(w, hodnota);
								}
							}
							break;
						}
						default:
							throw new InvalidDataException("Neznámý příkaz " + prikaz + ".");
					}

					w.Flush();
					return obal.ToArray();
				}
			}
			catch (Exception ex)
			{
				// Chyba se vrací jako text.
				using (MemoryStream ms = new MemoryStream())
				using (BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8))
				{
					// Any exception, including an unknown command, a truncated request or an
					// unsupported value type, becomes a CHYBA reply and the loop keeps serving; if
					// the message is empty, the exception type name is sent instead.
					w.Write(CHYBA);
					w.Write(string.IsNullOrEmpty(ex.Message) ? ex.GetType().FullName : ex.Message);
					w.Flush();
					return ms.ToArray();
				}
			}
		}

		public static void PosliZpravu(Stream Kam, byte[] Obsah)
		{
			// BitConverter writes the Int32 in the machine's byte order, and PrectiZpravu reads it
			// back the same way.
			Kam.Write(BitConverter.GetBytes(Obsah.Length), 0, 4);
			Kam.Write(Obsah, 0, Obsah.Length);
			// Flushing makes the message visible to the peer, which would otherwise wait for bytes
			// left in a buffer.
			Kam.Flush();
		}

		// Vrátí null, když protistrana řádně ukončila spojení (nepíše další zprávu).
		public static byte[] PrectiZpravu(Stream Odkud)
		{
			byte[] hlavicka = new byte[4];
			// A clean end before the first header byte is the only case that yields null.
			if (!PrectiPresne(Odkud, hlavicka, true))
			{
				return null;
			}

			int delka = BitConverter.ToInt32(hlavicka, 0);
			if (delka < 0 || delka > MAX_DELKA_ZPRAVY)
			{
				throw new InvalidDataException(
					"Neplatná délka zprávy pomocného programu " + JMENO_EXE + ": " + delka + ".");
			}

			// A zero length gives an empty body; Proved then fails on ReadByte and answers with
			// CHYBA.
			byte[] obsah = new byte[delka];
			// With false, PrectiPresne either fills the buffer or throws, so its result need not
			// be checked.
			PrectiPresne(Odkud, obsah, false);
			return obsah;
		}

		private static bool PrectiPresne(Stream Odkud, byte[] Kam, bool KonecNaZacatkuJeRadny)
		{
			int cteno = 0;
			while (cteno < Kam.Length)
			{
				// Read may return fewer bytes than asked, so the loop continues until the buffer
				// is full.
				int n = Odkud.Read(Kam, cteno, Kam.Length - cteno);
				if (n <= 0)
				{
					// For example, if 2 of 4 header bytes arrive before the stream ends, cteno is
					// 2 and the call throws instead of returning false.
					if (cteno == 0 && KonecNaZacatkuJeRadny)
					{
						return false;
					}
					throw new EndOfStreamException(
						"Spojení s pomocným programem " + JMENO_EXE + " se přerušilo uprostřed zprávy.");
				}
				cteno += n;
			}
			return true;
		}

		public static void ZapisParametry(BinaryWriter W, object[] Parametry)
		{
			// A null array is sent as count 0, so the receiving side gets an empty array, not
			// null.
			W.Write(Parametry == null ? 0 : Parametry.Length);
			if (Parametry != null)
			{
				foreach (object p in Parametry)
				{
					ZapisHodnotu(W, p);
				}
			}
		}

		private static object[] PrectiParametry(BinaryReader R)
		{
			int pocet = R.ReadInt32();
			// A negative count makes this allocation throw, which Proved reports as CHYBA.
			object[] parametry = new object[pocet];
			for (int i = 0; i < pocet; i++)
			{
				parametry[i] = PrectiHodnotu(R);
			}
			return parametry;
		}

		public static void ZapisHodnotu(BinaryWriter W, object Hodnota)
		{
			// Null and DBNull get separate tags so the receiver gets back the same kind of empty
			// value.
			if (Hodnota == null) { W.Write(T_NULL); return; }
			if (Hodnota is DBNull) { W.Write(T_DBNULL); return; }

			string text = Hodnota as string;
			if (text != null) { W.Write(T_STRING); W.Write(text); return; }
			// Each check matches the exact boxed type; other types, such as uint or char, reach
			// the NotSupportedException below.
			if (Hodnota is int) { W.Write(T_INT); W.Write((int)Hodnota); return; }
			if (Hodnota is long) { W.Write(T_LONG); W.Write((long)Hodnota); return; }
			if (Hodnota is short) { W.Write(T_SHORT); W.Write((short)Hodnota); return; }
			if (Hodnota is byte) { W.Write(T_BYTE); W.Write((byte)Hodnota); return; }
			if (Hodnota is bool) { W.Write(T_BOOL); W.Write((bool)Hodnota); return; }
			if (Hodnota is double) { W.Write(T_DOUBLE); W.Write((double)Hodnota); return; }
			if (Hodnota is float) { W.Write(T_FLOAT); W.Write((float)Hodnota); return; }
			if (Hodnota is decimal) { W.Write(T_DECIMAL); W.Write((decimal)Hodnota); return; }
			if (Hodnota is DateTime)
			{
				DateTime datum = (DateTime)Hodnota;
				W.Write(T_DATUM);
				W.Write(datum.Ticks);
				W.Write((byte)datum.Kind);
				return;
			}
			byte[] bajty = Hodnota as byte[];
			// Byte arrays carry their own Int32 length before the raw bytes.
			if (bajty != null) { W.Write(T_BAJTY); W.Write(bajty.Length); W.Write(bajty); return; }
			if (Hodnota is Guid) { W.Write(T_GUID); W.Write(((Guid)Hodnota).ToByteArray()); return; }

			throw new NotSupportedException(
				"Hodnotu typu " + Hodnota.GetType().FullName + " pomocný program " + JMENO_EXE + " nepřenese.");
		}

		public static object PrectiHodnotu(BinaryReader R)
		{
			byte typ = R.ReadByte();
			switch (typ)
			{
				case T_NULL: return null;
				case T_DBNULL: return DBNull.Value;
				case T_STRING: return R.ReadString();
				case T_INT: return R.ReadInt32();
				case T_LONG: return R.ReadInt64();
				case T_SHORT: return R.ReadInt16();
				case T_BYTE: return R.ReadByte();
				case T_BOOL: return R.ReadBoolean();
				case T_DOUBLE: return R.ReadDouble();
				case T_FLOAT: return R.ReadSingle();
				case T_DECIMAL: return R.ReadDecimal();
				// Ticks and Kind are restored together, so a UTC or local time keeps its kind
				// across the wire.
				case T_DATUM: return new DateTime(R.ReadInt64(), (DateTimeKind)R.ReadByte());
				case T_BAJTY:
				{
					int delka = R.ReadInt32();
					byte[] bajty = R.ReadBytes(delka);
					// ReadBytes returns a shorter array at the end of the stream instead of
					// throwing, so a truncated value is turned into an exception here.
					if (bajty.Length != delka)
					{
						throw new EndOfStreamException();
					}
					return bajty;
				}
				// If fewer than 16 bytes remain, the Guid constructor rejects the short array with
				// an exception.
				case T_GUID: return new Guid(R.ReadBytes(16));
				default:
					throw new InvalidDataException(
						"Neznámý typ hodnoty " + typ + " ve zprávě pomocného programu " + JMENO_EXE + ".");
			}
		}
	}
}
