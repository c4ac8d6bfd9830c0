/*
 * Copies any object graph by serializing it into a memory stream with BinaryFormatter and
 * deserializing it straight back, so every type reached must be serializable.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Politics;

// ##################################################################################################################
// EXTENSIONS
// ##################################################################################################################
public static class ExtensionMethods {
	// DEEP CLONE
	public static T DeepClone<T>(this T a) {
		using (MemoryStream stream = new MemoryStream()) {
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Serialize(stream, a);
			// Rewinds the stream so Deserialize reads from the start.
			stream.Position = 0;
			return (T) formatter.Deserialize(stream);
		}
	}
}
