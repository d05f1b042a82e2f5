using System;
using System.Collections.Generic;
using DryIoc;
using Lanmerio.Common.Ecom.PriceChecker;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Xunit;

namespace Lanmerio.Tests.Catalog
{
    /// <summary>
    /// The rules the price checker rests on: one look-up at a time, and its messages.
    /// </summary>
    public class ProductRulesTests
    {
        [Fact]
        public void PriceChecker_OneLookUpAtATime_AndItsMessages()
        {
            TestApp.StartMain();
            var checker = TestApp.Container.Resolve<PriceCheckerViewModel>();
            var messages = new List<UserMessage>();
            var opened = new List<ProductDetailsViewModel.Parameter>();
            using var a = checker.ShowMessageCommand.Subscribe(m => { lock (messages) messages.Add(m); });
            using var b = checker.OpenProductCommand.Subscribe(p => { lock (opened) opened.Add(p); });

            // A code the store does not know: its message; the camera waits for the message's OK,
            // and a code seen meanwhile is not looked up.
            checker.OnBarcodeResult("123");
            Assert.False(checker.ScannerAnalysisEnabled);
            checker.OnBarcodeResult("46070013");
            Assert.True(TestApp.WaitFor(() => messages.Count == 1));
            Assert.Equal(("Товар не найден", "Товара со штрихкодом 123 нет в ассортименте магазина"), (messages[0].Title, messages[0].Message));
            System.Threading.Thread.Sleep(500);
            Assert.Empty(opened);
            checker.OnDialogErrorOkClicked();
            Assert.True(checker.ScannerAnalysisEnabled);

            // An EAN-8 code of the seed: the product of the active store, for the price checker.
            checker.OnBarcodeResult(" 46070013 ");
            Assert.True(TestApp.WaitFor(() => opened.Count == 1));
            Assert.Equal(("Хлеб ржаной", ProductDetailsViewModel.ForCase.PriceChecker), (opened[0].Product.Title, opened[0].ForCase));

            // The server out of reach: the lookup's failure is said, and the camera waits again.
            checker.OnDialogErrorOkClicked();
            using (TestApp.ServerUnreachable())
            {
                checker.OnBarcodeResult("4607001000025");
                Assert.True(TestApp.WaitFor(() => messages.Count == 2));
            }
            Assert.Equal("Не удалось проверить цену", messages[1].Title);
            Assert.False(checker.ScannerAnalysisEnabled);
            checker.Dispose();
        }
    }
}
