// Loaded by the home page and the payment collection, which call nothing from it; no file of the product held it.
