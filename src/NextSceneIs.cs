using UnityEngine;
using UnityEngine.SceneManagement;

public class NextSceneIs : MonoBehaviour
{
    [SerializeField] public Object nextLevel;

    int howManyScenes;

    void Start()
    {
        howManyScenes = SceneManager.sceneCountInBuildSettings;
    }

    void Update()
    {
        // The K key loads Level_0, but only from a scene named Menu.
        if(gameObject.scene.name == "Menu")
        {
            if(Input.GetKeyDown(KeyCode.K))
            {
                SceneManager.LoadScene("Level_0");
            }
        }
    }

    public void GoToNextLevel()
    {
        Scene scene = SceneManager.GetActiveScene();
        string nextLvl = scene.name; //Nombre del level
        string[] strArr = nextLvl.Split('_'); //Separamos el nombre
        // Expects a scene named Level_ and a number, so Level_2 leads to Level_3. Any other name
        // fails on the split or the parse.
        int j = int.Parse(strArr[1]); //Pasamos el numero del nombre a entero
        j = j + 1; // Aumentamos los numero de levels
        nextLvl = "Level_" + j.ToString(); // Volvemos a crear el String

        // With 5 scenes in build, Level_3 loads Menu, because 4 is not below 4.
        if(j < howManyScenes-1)
        {
            SceneManager.LoadScene(nextLvl);
        }
        else
        {
            SceneManager.LoadScene("Menu");
        }
    }
}
