namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// This is used to encrypt/decrypt the manual resolution buffer.
    /// Because the manual resolution path involve the storage of auth
    /// codes in our native private memory, we take buffer encrypter/decrypter
    /// as inputs to ensure safety.
    /// </summary>
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
