using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps the last Capacity values added; adding to a full buffer overwrites the oldest. LIFO
/// enumerates newest first, FIFO oldest first.
/// </summary>
public class PopcornCircularBuffer<T> : IEnumerable<T>
{
	public enum TYPE
	{
		FIFO,
		LIFO
	}

	private T[] m_values;
	private TYPE m_type;
	// Index the next value is written to.
	private int m_head = 0;
	private int m_count = 0;

	public int Count { get { return m_count; } }

	public PopcornCircularBuffer(int capacity, TYPE type)
	{
		m_values = new T[capacity];
		m_type = type;
	}

	public void Add(T value)
	{
		if(m_values.Length == 0) return;

		m_values[m_head] = value;
		m_head = (m_head + 1) % m_values.Length;

		if(m_count < m_values.Length) ++m_count;
	}

	public void Clear()
	{
		System.Array.Clear(m_values, 0, m_values.Length);
		m_head = 0;
		m_count = 0;
	}

	public IEnumerator<T> GetEnumerator()
	{
		int capacity = m_values.Length;
		int oldest = (m_head - m_count + capacity) % System.Math.Max(capacity, 1);

		for(int i = 0; i < m_count; ++i)
		{
			int offset = (m_type == TYPE.LIFO) ? (m_count - 1 - i) : i;
			yield return m_values[(oldest + offset) % capacity];
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
