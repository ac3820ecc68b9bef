using System;
using UnityEngine;
using Pathfinding;
namespace Bravetec.Util
{
	/// <summary>
	/// Fill helpers that seed the first elements one at a time, then double the filled prefix with
	/// Buffer.BlockCopy.
	/// </summary>
	public static class Memory
	{
		/// <summary>
		/// Length 100 goes like this: 32 bytes are set one by one, 32 are copied, then the last 36.
		/// An empty array does nothing.
		/// </summary>
		public static void MemSet (byte[] array, byte value) {
			if (array == null) {
				throw new ArgumentNullException("array");
			}
			
			int block = 32;
			int index = 0;
			int length = Math.Min (block,array.Length);
			
			//Fill the initial array
			while (index < length) {
				array[index++] = value;
			}
			
			length = array.Length;
			while (index < length) {
				// The source is always the filled prefix, which is index bytes long because block
				// doubles along with index.
				Buffer.BlockCopy(array, 0, array, index, Math.Min(block, length-index));
				index += block; block *=2;
			}
		}
		
		/// <summary>
		/// Buffer.BlockCopy takes only arrays of primitive types, and its offsets are in bytes, so
		/// byteSize must equal the size of T.
		/// </summary>
		public static void MemSet<T> (T[] array, T value, int byteSize) where T : struct {
			if (array == null) {
				throw new ArgumentNullException("array");
			}
			
			int block = 32, index = 0;
			int length = Math.Min(block, array.Length);
			
			//Fill the initial array
			while (index < length) {
				array[index] = value;
				index++;
			}
			
			length = array.Length;
			while (index < length) {
				Buffer.BlockCopy(array, 0, array, byteSize * index, Math.Min(block, length-index)*byteSize);
				index += block; block *= 2;
			}
		}
		
		/** Does approximately the same thing as memset in C but does it for all types.
		  * \param value Value to fill the array with.
		  * \param totalSize Number of elements to fill with the T value. Must be less than or equal to array.Length
		  * \param byteSize This should be set to the size of T in bytes.
		  * */
		public static void MemSet<T> (T[] array, T value, int totalSize, int byteSize) where T : struct {
			if (array == null) {
				throw new ArgumentNullException("array");
			}
			
			int block = 32;
			int index = 0;
			// Elements at totalSize and above are left unchanged. A totalSize above array.Length
			// throws.
			int length = Math.Min(block,totalSize);
			
			//Fill the initial array
			while (index < length) {
				array[index] = value; index++;
			}
			
			length = totalSize;
			while (index < length) {
				Buffer.BlockCopy(array, 0, array, byteSize * index, Math.Min(block, totalSize-index)*byteSize);
				index += block; block *= 2;
			}
		}
		
	}
	
	/// <summary>
	/// Push and PopAll share one lock, so a pop takes every path pushed before it.
	/// </summary>
	public class LockFreeStack {
		
		private object lockObj = new object();
		
		/** Top of the stack */
		public Path head;
		
		public void Push (Path p) {
			lock (lockObj) {
				// p must not be null, and it must not be pushed again before it is popped, because
				// its next field is overwritten here.
				p.next = head;
				head = p;
			}
		}
		
		public Path PopAll () {
			lock (lockObj) {
				// Returns the whole chain linked through next, newest first, or null when the
				// stack is empty.
				Path ret = head;
				head = null;
				return ret;
			}
		}
		
	}
}
