namespace BriteNia.SpeechCreator
{
	using System;
	using System.IO;

	// Use this struct (builder) for the fmt Wav Header
	internal struct SCWavFmtHeader
	{
		internal uint dwChunkSize;
		internal ushort wCompressionCode;
		internal ushort wChannels;
		internal uint dwSampleRate;
		internal uint dwAvgBytesPerSec;
		internal ushort wBlockAlign;
		internal ushort wBitsPerSample;
	}
	
	/// <summary>
	/// Implements wave file reading functions
	/// </summary>
	internal class SCWavReader : IDisposable
	{
		private BinaryReader reader;
		
		/// <summary>
		/// Returns the offset in the filestream, i.e. where we are currently reading.
		/// Evolves as the file is read of course.
		/// </summary>
		public long CurrentPosition{
			get{ return reader.BaseStream.Position; }
		}
		
		/// <summary>
		/// Creates a new instance of the SCWavReader class, using the specified
		/// file name.
		/// </summary>
		public SCWavReader(string fileName)
		{
			// FileShare.Read lets other readers open the file while this reader holds it.
			FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			reader = new BinaryReader(fileStream);
		}
		
		/// <summary>
		/// Reads the first fields of the wav file and returns the size of the wav file.
		/// </summary>
		public uint ReadMainWavHeader(){
			// read the first four chars (should be "RIFF")
			string sRIFF = new string(reader.ReadChars(4));
			// read the length of the wave file
			uint fileSize = reader.ReadUInt32() + 8;
			// read the 9th - 12th chars (should be "WAVE")
			string sWAVE = new string(reader.ReadChars(4));
			
			return fileSize;
		}
		
		/// <summary>
		/// Reads the "Format" chunk of the file and returns the data contained in it.
		/// </summary>
		public SCWavFmtHeader ReadFormatHeader(){
			// Reads exactly 16 bytes past the chunk size; a larger fmt chunk leaves its extra
			// bytes unread.
			SCWavFmtHeader fmtHeader;
			// return the fields of the chunk: LENGTH, CompressionCode, nbChannels, SampleRate,
			// AvgBytesPerSec, BlockAlign, bits per sample
			fmtHeader.dwChunkSize = reader.ReadUInt32();
			fmtHeader.wCompressionCode = reader.ReadUInt16();
			fmtHeader.wChannels = reader.ReadUInt16();
			fmtHeader.dwSampleRate = reader.ReadUInt32();
			fmtHeader.dwAvgBytesPerSec = reader.ReadUInt32();
			fmtHeader.wBlockAlign = reader.ReadUInt16();
			fmtHeader.wBitsPerSample = reader.ReadUInt16();
			
			return fmtHeader;
		}
		
		/// <summary>
		/// Closes the stream object.
		/// </summary>
		public void Dispose() // Defined in the IDisposable interface
		{
			// close the stream
			if (reader != null){
				// Closing the BinaryReader also closes the underlying FileStream.
				reader.Close();
			}
		}
		
		internal string GetChunkName(){
			return new string(reader.ReadChars(4));
		}
		
		internal void NextChunk(){
			// Call after GetChunkName; skips the size field plus that many bytes to the next chunk
			// name, e.g. size 26 moves 30 bytes, and the padding byte after an odd size.
			long chunkLength = reader.ReadUInt32();
			reader.BaseStream.Seek(chunkLength + (chunkLength & 1), SeekOrigin.Current);
		}
		
		internal long ReadDataLength(){
			//Note that this is separated from NextChunk() because it must be called only at the
			//moment, when next chunk's name="data".
			return reader.ReadUInt32();
		}

		/// <summary>
		///  Reads all the samples of the file, and returns them as an array of bytes.
		///  You must have read the "length" of the data chunk, using the function ReadDataLength just
		///  before!
		/// </summary>
		internal byte[] getSamples(int numBytes){
			// Returns fewer bytes than requested if the file ends early, so callers should check
			// the array length.
			return reader.ReadBytes(numBytes);
		}
	}
}
