using System;
using System.IO;
using System.IO.Compression;
namespace org.fentetix.lorretix.aum.utilities
{
	public class GZipFile 
	{
		private const int DEFAULT_BUFFER_LENGTH = 8192;
		private readonly int myBufferLength = DEFAULT_BUFFER_LENGTH;
		private string	myGzipFilename	= null;
		private long	myUncompressedLength = -1;

		public GZipFile()
		{}
		public GZipFile( int bufferLength )
		{
			if( bufferLength > 0 )
				myBufferLength = bufferLength;
		}
		public void Open( string fileName )
		{
			myGzipFilename = fileName;
			myUncompressedLength = -1;
		}

		/// <summary>
		/// Gets the compressed size of the GzipFile.
		/// </summary>
		public long Length
		{
			get
			{
				// The GZip wrapper doesn't have a Length property itself.  But as soon
				// as we compress the data, we will close the Gzip stream.  This means
				// that the underlying stream will be closed also.  This means that we
				// can get information about the undelying stream.  This will be the
				// total length of the compressed information
				using( FileStream fs		= new FileStream( myGzipFilename, FileMode.Open, FileAccess.Read, FileShare.Read ) )
				{
					return fs.Length;
				}
			}
		}

		/// <summary>
		/// Gets the uncompressed size of the GzipFile.
		/// </summary>
		public long UncompressedLength
		{
			get
			{
				if( myUncompressedLength < 0 )
				{
					// We have to read throught he entire file
					System.Console.WriteLine( "Calculating uncompressed size." );
					Stream zipInput	= GetGZStreamForRead();
					int iCnt		= 0;
					int read		= 0;
					byte[] buffer	= new byte[DEFAULT_BUFFER_LENGTH];

					do
					{
						read	= zipInput.Read( buffer, 0, DEFAULT_BUFFER_LENGTH );
						if( read > 0 )
							iCnt	+= read;
					}while( read != 0 );
					zipInput.Close();
					myUncompressedLength = iCnt;
				}
				return myUncompressedLength;
			}
		}


	/// <summary>
	/// Get a Stream to access the Zip data, that expands the
	/// data as it is read
	/// </summary>
		private Stream GetGZStreamForRead()
		{
			// Open using the myGzipFilename
			FileStream outputFile	= new FileStream( myGzipFilename, FileMode.Open, FileAccess.Read, FileShare.Read );

			try
			{
				// We create a special class that does all the decompression for us
				// as we read the file
				GZipStream zipInputStream	= new GZipStream( outputFile, CompressionMode.Decompress );
				return zipInputStream;
	  
			}
			catch( Exception ex )
			{
				// If any problem, close the file and pass the error on
				outputFile.Close();
				throw ex;
			}
		}

		/// <summary>
		/// Get a Stream to access the Zip data, that compresses the
		/// data as it is written
		/// </summary>
		private Stream GetGZStreamForWrite()
		{
			// Create or Open using the myGzipFilename
			FileStream outputFile	= new FileStream( myGzipFilename, FileMode.Create, FileAccess.Write, FileShare.None );

			try
			{

				// We create a special class that does all the Compression for us
				// as we write the data
				GZipStream zipOutputStream	= new GZipStream( outputFile, CompressionMode.Compress );
				return zipOutputStream;
	  
			}
			catch( Exception ex )
			{
				// If any problem, close the file and pass the error on
				outputFile.Close();
				throw ex;
			}

		}


		public void Extract( string outFilename )
		{
			FileStream outputFile	= new FileStream( outFilename, FileMode.Create, FileAccess.Write, FileShare.None );
			try
			{
				
				Stream zipInput	= GetGZStreamForRead();
				myUncompressedLength	= -1;
				try
				{
					int iCnt		= 0;
					long lCnt		= 0;
					byte[] buffer	= new byte[DEFAULT_BUFFER_LENGTH];
					do
					{
						iCnt	= zipInput.Read( buffer, 0, DEFAULT_BUFFER_LENGTH );

						if( iCnt > 0 )
						{
							// write to File
							outputFile.Write( buffer, 0, iCnt );
							lCnt			+= iCnt;
						}
					} while( iCnt > 0 );
					myUncompressedLength = lCnt;
				}
				finally
				{
					zipInput.Close();
				}
			}
			finally
			{
				outputFile.Close();
			}
		}

		public void Compress( string inFilename )
		{
			FileStream inputFile	= new FileStream( inFilename, FileMode.Open, FileAccess.Read, FileShare.Read );
			try
			{
				myUncompressedLength	= -1;
				Stream zipOutput		= GetGZStreamForWrite();

				try
				{
					int read				= 0;
					long lCnt				= 0;
					byte[] buffer			= new byte[DEFAULT_BUFFER_LENGTH];
					do
					{
						read				= inputFile.Read( buffer, 0, DEFAULT_BUFFER_LENGTH );

						if( read > 0 )
						{
							// Write Out.
							zipOutput.Write( buffer, 0, read );
							lCnt			+= read;
						}
					} while( read > 0 );
					myUncompressedLength	= lCnt;
				}
				finally
				{
					zipOutput.Close();
				}
			}
			finally
			{
				inputFile.Close();
			}
		}
	}
}
