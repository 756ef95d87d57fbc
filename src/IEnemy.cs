/// <summary>
/// Contract enemies implement, tagged by EnemyType; AddToRoom takes a parameterless OnEnemyDeath
/// callback.
/// </summary>
public interface IEnemy
{
    EnemyType EnemyType { get; }

    void AddToRoom(OnEnemyDeath onDeath);

    void ActivateEnemy();

    float GetDoT();

    void Kill();

    void Upgrade();
}

public enum EnemyType
{
    TrainingDummy
}

public delegate void OnEnemyDeath();
