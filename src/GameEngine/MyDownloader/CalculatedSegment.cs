/*
 * Holds an immutable start and end position, set only by the constructor and read through get-only
 * properties.
 */
using System;

namespace GameEngine.MyDownloader
{
	[Serializable]
	public struct CalculatedSegment
	{
		private long startPosition;
		private long endPosition;

		public CalculatedSegment(long startPos, long endPos)
		{
			endPosition = endPos;
			startPosition = startPos;
		}

		public long StartPosition
		{
			get { return startPosition; }
		}

		public long EndPosition
		{
			get { return endPosition; }
		}
	}
}
