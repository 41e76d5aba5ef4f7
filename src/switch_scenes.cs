/*
 * Wires the attached Button to load sceneName when clicked; nothing is hooked up if there is no
 * Button or the name is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class switch_scenes : MonoBehaviour
{

  public string sceneName = string.Empty;

  void Start()
  {
      var button = GetComponent<Button>();
      if (button != null && sceneName != string.Empty)
      {
        button.onClick.AddListener(() => {
          Application.LoadLevel(sceneName);
        });
      }
  }

  void Update()
  {

  }

}
