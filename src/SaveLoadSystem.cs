/*
 * Writes the HP field as a four-byte integer to savedData.sv in the persistent data folder and
 * reads it back. Load leaves HP unchanged when the file is missing or shorter than four bytes.
 */
using System.IO;
using UnityEngine;

public class SaveLoadSystem  {

	public int HP;

	public void Save(){

		using (FileStream file = File.Create (Application.persistentDataPath + "/savedData.sv"))
		using (BinaryWriter writer = new BinaryWriter (file)) {

			writer.Write (HP);

		}

	}

	public void Load(){

		if (File.Exists (Application.persistentDataPath + "/savedData.sv")) {

			using (FileStream file = File.Open (Application.persistentDataPath + "/savedData.sv", FileMode.Open))
			using (BinaryReader reader = new BinaryReader (file)) {

				if (file.Length >= sizeof(int)) {

					HP = reader.ReadInt32 ();

				}

			}

		}

	}

}
