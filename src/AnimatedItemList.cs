using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A list of rows (a picture and a line of text) that hangs down from its origin and, once played,
/// shows one row at a time. A row may carry an event that fires when it appears; when the last
/// row is shown the NextList plays.
/// </summary>
public class AnimatedItemList : DDGameObject {
	protected const float RowHeight = 1.1f;
	protected const float RowInterval = 0.4f;

	protected class Row {
		public DDGameObject holder;
		public Type eventType;
		public object[] eventArgs;
	}

	protected List<Row> rows = new List<Row>();
	protected AnimatedItemList nextList;
	protected bool playing;
	protected int shownRows;
	protected float timer;

	public AnimatedItemList() : base() {}

	public AnimatedItemList NextList {
		get { return nextList; }
		set { nextList = value; }
	}

	public override float Height {
		get { return rows.Count * RowHeight; }
	}

	public static AnimatedItemList CreateNew() {
		return new GameObject("AnimatedItemList").AddComponent<AnimatedItemList>();
	}

	public void AddItem(SpriteBase _sprite, string _text, AnimatedListAnimTypeEnum _animType) {
		AddItem(_sprite, _text, _animType, null, null, 0);
	}

	/// <summary>
	/// With an event type, that event is built from (_target, _amount) and fired as the row appears.
	/// </summary>
	public void AddItem(SpriteBase _sprite, string _text, AnimatedListAnimTypeEnum _animType, Type _eventType, TextMeshBase _target, int _amount) {
		DDGameObject holder = DDGameObject.CreateNew(Width, RowHeight);
		AddChild(holder);
		holder.LocalPosition = new Vector3(0f, -(rows.Count + 1) * RowHeight, -0.1f);

		holder.AddChild(_sprite);
		_sprite.LocalPosition = new Vector3(0f, (RowHeight - _sprite.Height) / 2f, 0f);
		TextMeshBase text = TextMeshBase.CreateNew("fonts/DDcalli_18", Color.white);
		text.Width = Mathf.Max(1f, Width - _sprite.Width - 0.3f);
		text.Text = _text;
		holder.AddChild(text);
		text.LocalPosition = new Vector3(_sprite.Width + 0.3f, (RowHeight + text.Height) / 2f, -0.05f);
		holder.Visible = false;

		Row row = new Row();
		row.holder = holder;
		row.eventType = _eventType;
		row.eventArgs = new object[] { _target, _amount };
		rows.Add(row);
	}

	public void Play() {
		playing = true;
		shownRows = 0;
		timer = 0f;
	}

	public override void Update() {
		if (!playing) {
			return;
		}
		timer -= Time.deltaTime;
		if (timer > 0f) {
			return;
		}
		if (shownRows < rows.Count) {
			Row row = rows[shownRows];
			row.holder.Visible = true;
			if (row.eventType != null) {
				EventManager.AddEvent((GameEvent)Activator.CreateInstance(row.eventType, row.eventArgs));
			}
			shownRows++;
			timer = RowInterval;
		} else {
			playing = false;
			if (nextList != null) {
				nextList.Play();
			}
		}
	}
}
