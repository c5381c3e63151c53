using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Puzzl.Core;
using Singletons;

namespace Neat
{
	/// <summary>
	/// Stores user preferences between sessions.
	/// </summary>
	public class UserPreferences
	{
		/// <summary>
		/// Holds the encapsulated Hashtable.
		/// It stores keys along with object user preferences.
		/// </summary>
		private Hashtable m_hashPrivate = new Hashtable();

		#region Constructors
		/// <summary>
		/// Initialises a new instance of the UserPreferences class.
		/// </summary>
		public UserPreferences()
		{
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets a value indicating whether the whole window has been maximised
		/// by the user.
		/// </summary>
		public bool IsMainWindowMaximized {

			get {
				// A missing key or a value of another type reads as false.
				return (m_hashPrivate["MainWindowMaximized"] as bool? ?? false);
			}

			set {
				m_hashPrivate["MainWindowMaximized"] = value;
			}
		}


		/// <summary>
		/// Gets or sets either iTunes or Windows Media Player
		/// </summary>
		public LibraryApplication LibraryApplication {

			get {
				// With no stored choice the library source is iTunes.
				return (m_hashPrivate["LibraryApplication"] as LibraryApplication? ?? LibraryApplication.ITunes);
			}

			set {
				m_hashPrivate["LibraryApplication"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the list view state.
		/// </summary>
		public byte[] ListViewState
		{

			get
			{
				if (m_hashPrivate.ContainsKey("ListViewState")) {
					// The direct cast throws if this key holds something other than a byte array,
					// unlike the getters that use "as".
					return (byte[])m_hashPrivate["ListViewState"];
				}
				return null;
			}

			set
			{
				m_hashPrivate["ListViewState"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the main windows position.
		/// </summary>
		public Point MainWindowLocation {

			get {
				// (-1, -1) stands for "no saved position", as no saved value is kept under this
				// key yet.
				return m_hashPrivate["MainWindowLocation"] as Point? ?? new Point(-1, -1);
			}

			set {
				m_hashPrivate["MainWindowLocation"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the main windows size.
		/// </summary>
		public Size MainWindowSize {

			get {
				// (-1, -1) stands for "no saved size" in the same way.
				return m_hashPrivate["MainWindowSize"] as Size? ?? new Size(-1, -1);
			}

			set {
				m_hashPrivate["MainWindowSize"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the new metadata list view state.
		/// </summary>
		public byte[] MetaDataListViewState
		{

			get
			{
				if (m_hashPrivate.ContainsKey("NewMetaDataListViewState")) {
					return (byte[])m_hashPrivate["NewMetaDataListViewState"];
				}
				return null;
			}

			set
			{
				m_hashPrivate["NewMetaDataListViewState"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the new album cover list view state.
		/// </summary>
		public byte[] AlbumListViewState
		{

			get
			{
				if (m_hashPrivate.ContainsKey("NewAlbumListViewState")) {
					return (byte[])m_hashPrivate["NewAlbumListViewState"];
				}
				return null;
			}

			set
			{
				m_hashPrivate["NewAlbumListViewState"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the checked songs used by the old metadata panel. Used to
		/// store the last checked songs.
		/// </summary>
		public List<string> CheckedSongsMetadata
		{

			get
			{
				if (m_hashPrivate.ContainsKey("CheckedSongsMetadata")) {
					return (List<string>)m_hashPrivate["CheckedSongsMetadata"];
				}
				return null;
			}

			set
			{
				m_hashPrivate["CheckedSongsMetadata"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the no. of metadata files previously saved.
		/// </summary>
		public int NumSavedMetadata
		{

			get
			{
				if (m_hashPrivate.ContainsKey("NumSavedMetadata")) {
					return (int)m_hashPrivate["NumSavedMetadata"];
				}
				// Reading the default also stores it, so the key is written out on the next save
				// even if never set.
				m_hashPrivate["NumSavedMetadata"] = 0;
				return 0;
			}

			set
			{
				m_hashPrivate["NumSavedMetadata"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the no. of artwork files previously saved.
		/// </summary>
		public int NumSavedArtwork
		{

			get
			{
				if (m_hashPrivate.ContainsKey("NumSavedArtwork")) {
					return (int)m_hashPrivate["NumSavedArtwork"];
				}
				m_hashPrivate["NumSavedArtwork"] = 0;
				return 0;
			}

			set
			{
				m_hashPrivate["NumSavedArtwork"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the no. of metadata files previously saved in trail mode.
		/// </summary>
		public int TrailNumSavedMetadata
		{

			get
			{
				if (m_hashPrivate.ContainsKey("TrailNumSavedMetadata")) {
					return (int)m_hashPrivate["TrailNumSavedMetadata"];
				}
				m_hashPrivate["TrailNumSavedMetadata"] = 0;
				return 0;
			}

			set
			{
				m_hashPrivate["TrailNumSavedMetadata"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the no. of artwork files previously saved in trail mode.
		/// </summary>
		public int TrailNumSavedArtwork
		{

			get
			{
				if (m_hashPrivate.ContainsKey("TrailNumSavedArtwork")) {
					return (int)m_hashPrivate["TrailNumSavedArtwork"];
				}
				m_hashPrivate["TrailNumSavedArtwork"] = 0;
				return 0;
			}

			set
			{
				m_hashPrivate["TrailNumSavedArtwork"] = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the one time only user info has been shown.
		/// </summary>
		public bool OTOShown
		{

			get
			{
				if (m_hashPrivate.ContainsKey("OTOShown")) {
					return (bool)m_hashPrivate["OTOShown"];
				}
				// As with the counters, the first read stores false so the key is kept on save.
				m_hashPrivate["OTOShown"] = false;
				return false;
			}

			set
			{
				m_hashPrivate["OTOShown"] = value;
			}
		}

		#endregion


		#region Public Methods

		/// <summary>
		/// Loads existing user preferences.
		/// </summary>
		public void Load()
		{
			Load(GetFilePath());
		}

		/// <summary>
		/// Loads user preferences.
		/// </summary>
		/// <param name="path"></param>
		public void Load(string path)
		{
			// The table is replaced before anything is read, so a missing file or a failed read
			// leaves only defaults and never the values held before the call.
			m_hashPrivate = new Hashtable();
			if (!File.Exists(path)) {
				return;
			}		

			BinaryFormatter bfIn = new BinaryFormatter();
			bfIn.Binder = new PreferencesBinder();
			FileStream fsIn = File.OpenRead(path);
			try {
				// A SerializationException, including one thrown by the binder for a type it
				// refuses, skips this assignment and keeps the empty table from above, so every
				// preference falls back to its default.
				m_hashPrivate = bfIn.Deserialize(fsIn) as Hashtable;
			}
			catch (SerializationException) {
			} finally {
				if (fsIn != null) {
					fsIn.Close();
				}
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Saves the user preferences.
		/// </summary>
		public void Save()
		{
			Save(GetFilePath());
		}


		/// <summary>
		/// Saves the specified user preferences.
		/// </summary>
		public void Save(string path)
		{
			// Creates the settings folder on the first save.
			if (!Directory.Exists(Path.GetDirectoryName(path))) {
				DirectoryInfo di = Directory.CreateDirectory(Path.GetDirectoryName(path));
			}

			// Any earlier file is removed before the new one is created, so a failed save leaves
			// no preferences file at all.
			if (File.Exists(path)) {
				File.Delete(path);
			}

			FileStream fsOut = File.Create(path);
			try {
				BinaryFormatter bfOut = new BinaryFormatter();
				// The table is written whole; only the types listed in the binder below can be
				// read back by Load.
				bfOut.Serialize(fsOut, m_hashPrivate);
			}
			finally {
				if (fsOut != null) {
					fsOut.Close();
				}
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Retrieves the full path to the user preferences file.
		/// </summary>
		private string GetFilePath()
		{
			string strFilePath = AppFolder.FullPath;
			strFilePath = PathEx.Combine(strFilePath, Strings.SettingsFileName);
			return strFilePath;
		}


		#endregion

		/// <summary>
		/// Restricts the types read from the preferences file to those it stores.
		/// </summary>
		private sealed class PreferencesBinder : SerializationBinder
		{
			/// <summary>
			/// Every type stored in the table must be listed here, or the next load drops the whole
			/// file. The Hashtable's own serialized form keeps its keys and values in arrays, which
			/// is why object arrays are allowed too.
			/// </summary>
			private static readonly Type[] s_allowedTypes = new Type[] {
				typeof(Hashtable), typeof(List<string>), typeof(Point), typeof(Size),
				typeof(LibraryApplication), typeof(bool), typeof(int), typeof(string),
				typeof(byte[]), typeof(string[]), typeof(object[])
			};

			public override Type BindToType(string assemblyName, string typeName)
			{
				Type type = null;
				try {
					// Passing false makes an unknown type come back as null rather than throw; the
					// catch turns any other failure to resolve the name into a rejection as well.
					type = Type.GetType(typeName + ", " + assemblyName, false);
				}
				catch (Exception) {
					type = null;
				}
				// Only an exact match in the list is accepted; a derived type or any other type
				// ends in the exception below.
				if (type != null && Array.IndexOf(s_allowedTypes, type) >= 0) {
					return type;
				}
				throw new SerializationException("Unexpected type in user preferences: " + typeName);
			}
		}


	}
}
