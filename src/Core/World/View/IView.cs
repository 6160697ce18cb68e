/*
 * Contract for a view that loads a prefab by name and is shown under a parent with optional data
 * and open and close callbacks.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Core.World.View
{
	public interface IView
	{
		bool IsLoaded { get;}

		void Load(string prefabName, Action<GameObject> callBack);

		void Show(Transform parent, object data = null, Action<IView> onOpen = null, Action<IView> onClose = null);

		void Hide();

		void Update();

		void Destroy();

		int ID { get; set; }

		GameLayerType Layer { get; set; }

		object Data { get; set; }
	}
}
