/*
 * Shows one chair model at a time at (0, 1, 0), together with a matching info object. Start copies
 * Chairs into Models and shows the first entry. Update then moves through the chairs with D for
 * forward and A for backward, wrapping between indices 0 and 54. Escape loads the MainMenu scene.
 * The count field is the state shared by each step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChairsView : MonoBehaviour
{
    /// <summary>
    /// Index of the chair shown, kept in 0..54, so Chairs and Chair_Info need at least 55 entries.
    /// </summary>
    int count;
    public GameObject[] Chairs;
    List<GameObject> Models = new List<GameObject>();
    GameObject instance;
    public GameObject[] Chair_Info;

    void Start()
    {
        foreach (GameObject item in Chairs)
        {
            Models.Add(item);
        }
        // Models[0] throws if Chairs is empty.
        instance = Instantiate(Models[0], new Vector3(0, 1, 0), Quaternion.identity);
        Chair_Info[0].SetActive(true);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.D))
        {
            // From 54, D wraps to 0 and hides the last info object.
            if (count == 54)
            {
                count = 0;
                Chair_Info[54].SetActive(false);
                Chair_Info[0].SetActive(true);
            }
            else
            {
                count += 1;
                Chair_Info[count - 1].SetActive(false);
                Chair_Info[count].SetActive(true);
            }
            // The old model is destroyed before the new one is spawned, so one instance exists at
            // a time.
            Destroy(instance);
            instance = Instantiate(Models[count], new Vector3(0, 1, 0), Quaternion.identity);
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            // From 0, A wraps to 54.
            if (count == 0)
            {
                count = 54;
                Chair_Info[0].SetActive(false);
                Chair_Info[54].SetActive(true);
            }
            else
            {
                count -= 1;
                Chair_Info[count + 1].SetActive(false);
                Chair_Info[count].SetActive(true);
            }
            Destroy(instance);
            instance = Instantiate(Models[count], new Vector3(0, 1, 0), Quaternion.identity);
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("MainMenu");
        }
    }
}
