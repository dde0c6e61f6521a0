namespace qualeMex
{
    /// <summary>The product's details that the dialogs show.</summary>
    public class Product
    {
        public string pd_title { get; set; }
    }
}
