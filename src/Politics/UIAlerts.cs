/*
 * Lists the current party's alerts as buttons in Directory and slides new ones in through Preview.
 * Initialize rebuilds the list from Instance.Party.Alerts, skipping alerts whose Routine is set.
 * Move animates a copy, then reparents it into Directory, adds it to Elements and clears Routine,
 * so each alert is listed once whether or not it was in flight. Remove deletes the element and
 * also drops the alert from the party.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Politics
{
	public class UIAlerts : MonoBehaviour
	{
		public UIAlertsElement Element;
		public Transform Directory;
		public Transform Preview;
		[System.NonSerialized]
		int previewCount;
		[System.NonSerialized]
		internal List<UIAlertsElement> Elements;

		internal void Initialize()
		{
			if (Elements != null)
			{
				foreach (var x in Elements)
				{
					Destroy(x.gameObject);
				}
			}

			Elements = new List<UIAlertsElement>();

			foreach (var x in Instance.Party.Alerts.FindAll(x => x.Routine == null))
			{
				var element = Instantiate(Element, Directory, false);
				element.Initialize(x);
				Elements.Add(element);
				// Each element moves to the top, so the display is in reverse order of
				// Instance.Party.Alerts.
				element.transform.SetAsFirstSibling();
			}
		}

		internal void Refresh(_Alert a)
		{
			if (Elements.Any(x => x.Alert == a))
			{
				Elements.Find(x => x.Alert == a).Initialize(a);
			}
		}

		internal void Remove(_Alert a)
		{
			if (Elements.Any(x => x.Alert == a))
			{
				Instance.Party.Alerts.Remove(a);
				var element = Elements.Find(x => x.Alert == a);
				Elements.Remove(element);
				Destroy(element.gameObject);
			}
		}

		internal void RemoveAll()
		{
			// Walks backwards because Remove shrinks Elements during the loop.
			for (int i = Elements.Count - 1; i >= 0; i--)
			{
				Remove(Elements[i].Alert);
			}
		}

		internal IEnumerator Move(_Alert a)
		{
			var alert = Instantiate(Element, Preview, false);
			alert.Button.interactable = false;
			alert.Initialize(a);
			RectTransform transform = alert.GetComponent<RectTransform>();
			float width = UI.refWidth;
			float speed = width * 1.8f;
			float pos = transform.localPosition.x;

			// While other alerts are sliding, the new one waits hidden until delay covers one
			// element width per alert in flight, so they enter one after another.
			if (previewCount > 0)
			{
				alert.gameObject.SetActive(false);
				float delay = 0;
				while (delay < transform.rect.width * previewCount)
				{
					yield return null;
					delay += Time.smoothDeltaTime * speed;
				}
				alert.gameObject.SetActive(true);
			}

			previewCount++;
			// Stops left of the alerts shown or sliding. With Preview width 500, element width 50,
			// previewCount 1 and 3 Elements, target is pos + 300.
			float target = Preview.GetComponent<RectTransform>().rect.width - (previewCount + Elements.Count) * transform.rect.width;
			target = pos + target;
			float alpha = 0;
			alert.Icon.color = new Color(1, 1, 1, alpha);

			while (transform.localPosition.x < target)
			{
				yield return null;
				transform.localPosition = new Vector3(transform.localPosition.x + Time.smoothDeltaTime * speed, transform.localPosition.y, 0);

				if (alpha < 1)
				{
					alpha += Time.smoothDeltaTime * speed * 0.005f;
					alert.Icon.color = new Color(1, 1, 1, alpha);
				}
			}

			alert.Icon.color = new Color(1, 1, 1, 1);
			alert.transform.SetParent(Directory, false);
			alert.Button.interactable = true;
			previewCount--;
			Elements.Add(alert);
			a.Routine = null;
		}
	}
}
