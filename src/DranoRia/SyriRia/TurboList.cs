using UnityEngine;
using System;

namespace DranoRia.SyriRia {
	/**
	 * Did you know that .NET/Mono's List<T> stores its elements in an array? And that whenever it
	 * needs to expand the array it reallocates and copies the entire array?
	 * 
	 * If you use array-based storage anyway, you might as well take advantage of the underlying storage so you don't 
	 * have to copy the data to dereference it.
	 */
	public class TurboList<T> {

		private T[] content;
		private int capacity;
		private int nextFigure;

		/// <summary>
		/// Elements are copied, but Count starts at 0.
		/// </summary>
		public TurboList(T[] copySource) {
			capacity = copySource.Length;
			content = new T[copySource.Length];
			Array.Copy(copySource, content, capacity);
			nextFigure = 0;
		}

		public TurboList(int _capacity) {
			capacity = _capacity;
			content = new T[capacity];
			nextFigure = 0;
		}

		public int Count {
			get {
				return nextFigure;
			}
			// Only moves the fill mark. Nothing is cleared or checked against capacity.
			set {
				nextFigure = value;
			}
		}

		/// <summary>
		/// The backing array itself, with length capacity rather than Count. It is replaced on
		/// growth, so don't hold it across AddArray or EnsureCapacity.
		/// </summary>
		public T[] array {
			get {
				return content;
			}
		}
			
		/// <summary>
		/// Checked only against the array length, not against Count.
		/// </summary>
		public T this[int i] {
			get {
				return content[i];
			}
		}
			
		public T[] ToArray() {
			T[] contentCopy = new T[nextFigure];
			Array.Copy(content, contentCopy, nextFigure);
			return contentCopy;
		}

		public void EnsureCapacity(int i) {
			if (i > capacity) {
				T[] newContent = new T[i];
				Array.Copy(content, newContent, capacity);
				content = newContent;
				capacity = i;
			}
		}

		public void AddArray(T[] source) {
			if (source.Length + nextFigure > capacity) {
				// Capacity 10 holding 5 items, adding 8, grows to 10*3/2+8 = 23. The result always
				// covers capacity + source.Length.
				int newCapacity = capacity * 3 / 2 + source.Length;
				T[] newContent = new T[newCapacity];
				Array.Copy(content, newContent, capacity);
				content = newContent;
				capacity = newCapacity;
			}
			Array.Copy(source, 0, content, nextFigure, source.Length);
			nextFigure += source.Length;
		}

	}

}
