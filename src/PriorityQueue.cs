using UnityEngine;
using System.Collections.Generic;
using System;

// Implementation of a priority queue
// requirement: T must implement IComparable interface
//
public class PriorityQueue<T>  where T : System.IComparable<T> {

	List<T> data;

	public PriorityQueue() {
		this.data = new List<T>();
	}

	public void Enqueue(T item){
		
		data.Add(item); // add item to tail
		
		//reshuffle the queue
		int currenti = data.Count - 1;
		while (currenti > 0) //while tail is not the head
		{
			// Binary min-heap kept in the list: the parent of index i is (i-1)/2, so indices 5 and
			// 6 both have parent 2.
			int parenti = (currenti-1)/2;

			// stop once the item is not smaller than its parent
			if ( data[currenti].CompareTo(data[parenti]) >= 0 ) 
				break;

			// swap
			T temp = data[currenti];
			data[currenti] = data[parenti];
			data[parenti] = temp;

			currenti = parenti;
		}

	}

	/// <summary>
	/// Reading data[0] throws when the queue is empty.
	/// </summary>
	public T Dequeue(){
		
		// assumes pr queue is not empty

		int lastIndex = data.Count - 1; // last index (before removal)
		T frontItem = data[0];   // fetch the front
		// The tail item fills the root, then sinks until neither child is smaller than it.
		data[0] = data[lastIndex];
		data.RemoveAt(lastIndex);
		
		// With one item left before removal this becomes -1, and the loop exits at once.
		--lastIndex; // last index (after removal)
		int parenti = 0; // parent index. start at front of pq
		while (true){
			int childi = parenti*2+1; // left child index of parent
			if (childi > lastIndex) break;  // end of queue
			
			int rightChild = childi + 1; // another child index, if any
			// Swapping with the smaller child keeps that child at most equal to its sibling once
			// it moves up.
			if (rightChild <= lastIndex && // if there is a rc (ci + 1), and it is smaller than left child, use the rc instead
			    data[rightChild].CompareTo(data[childi]) < 0) 
				childi = rightChild;
			
			// Equal items stop the sink, so items with equal priority do not come out in insertion
			// order.
			if (data[parenti].CompareTo(data[childi]) <= 0) break; // parent is smaller than (or equal to) smallest child, we're done (no swap)
			
			// if parent bigger than child, swap parent with child
			T tmp = data[parenti];
			data[parenti] = data[childi];
			data[childi] = tmp; // swap parent and child
			
			parenti = childi;  // repeat (move to a lower level)
		}

		return frontItem;
	}

	/// <summary>
	/// Throws when the queue is empty.
	/// </summary>
	public T Peek() {
		return data [0]; // get top item without removing it (take a "peek")
	}
	
	public int Count() {
		return data.Count;
	}
	
	/// <summary>
	/// Items are listed in storage order, which is not the order Dequeue returns them in.
	/// </summary>
	public override string ToString() {
		string s = string.Empty;
		for (int i=0; i < data.Count; ++i)
			s += data[i].ToString() + " ";
		
		return s +  "count = " + data.Count;
	}
	
	// is the PQ consistent? i.e. does every parent have a value smaller than or equal to both of its children?

	public bool IsConsistent() {
		if ( data.Count == 0 ) return true; 

		int lastIndex = data.Count - 1;
		// for each parent, check that it is not bigger than either child:
		for (int parenti = 0; parenti < data.Count; ++parenti) {
			int leftChild = 2*parenti + 1;
			int rightChild = 2*parenti + 2;
			if (leftChild <= lastIndex)
				if ( data[parenti].CompareTo(data[leftChild]) > 0 ) return false;
			
			if ( rightChild <= lastIndex ) {
				
				if ( data[parenti].CompareTo(data[rightChild]) > 0 ) return false;
			}
		}
		return true; // passed all parents, so it's consistent!
	}
}
